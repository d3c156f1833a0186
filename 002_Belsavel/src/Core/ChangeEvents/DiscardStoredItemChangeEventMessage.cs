/*
 * An event naming an item id and a quantity, both required varints, behind the shared
 * ChangeEventMessage header in tag 1.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DiscardStoredItemChangeEventMessage")]
    public partial class DiscardStoredItemChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _itemId = default(int);
      /// <summary>
      /// Tags 2 and 3 define the wire layout. Renumbering them would make previously serialized
      /// messages read into the wrong fields.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      private int _quantity = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int quantity
      {
        get { return _quantity; }
        set { _quantity = value; }
      }

      /// <summary>
      /// Needed by protobuf-net for reading; both values start at zero.
      /// </summary>
      public DiscardStoredItemChangeEventMessage() {}

      /// <summary>
      /// For example, arguments (7, 2) give itemId 7 and quantity 2 with a fresh header. The
      /// constructor does not check that quantity is positive.
      /// </summary>
      public DiscardStoredItemChangeEventMessage(int itemId, int quantity)
      {
        _itemId = itemId;
        _quantity = quantity;
      }

    }

  }
}
