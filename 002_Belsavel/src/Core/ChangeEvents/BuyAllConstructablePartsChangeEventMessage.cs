/*
 * An event holding the shared ChangeEventMessage header and one required item id. It has only the
 * parameterless constructor, so callers set itemId through the property.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyAllConstructablePartsChangeEventMessage")]
    public partial class BuyAllConstructablePartsChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      /// <summary>
      /// Required, so an itemId of zero is still written rather than dropped as a default.
      /// </summary>
      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

    }

  }
}
