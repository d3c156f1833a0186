/*
 * An event listing several purchases at once: item ids and quantities as two repeated varint
 * fields, plus a required tracking source and target item id, behind the shared ChangeEventMessage
 * header. The convenience constructor sets only trackingSource. The lists start empty and are
 * filled by the caller afterward.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyAllItemsChangeEventMessage")]
    public partial class BuyAllItemsChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      /// <summary>
      /// The two lists are independent repeated fields, and nothing here ties their lengths
      /// together. Any pairing by position, such as itemIds[0] with quantities[0], depends on the
      /// code that fills them. An empty list writes no entries.
      /// </summary>
      private global::System.Collections.Generic.List<int> _itemIds = new global::System.Collections.Generic.List<int>();
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> itemIds
      {
        get { return _itemIds; }
        set { _itemIds = value; }
      }

      /// <summary>
      /// Starts as an empty list rather than null, so callers can Add straight away. protobuf-net
      /// appends values it reads to a list that is already present.
      /// </summary>
      private global::System.Collections.Generic.List<int> _quantities = new global::System.Collections.Generic.List<int>();
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"quantities", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> quantities
      {
        get { return _quantities; }
        set { _quantities = value; }
      }

      private int _trackingSource = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"trackingSource", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int trackingSource
      {
        get { return _trackingSource; }
        set { _trackingSource = value; }
      }

      private int _targetItemId = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"targetItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int targetItemId
      {
        get { return _targetItemId; }
        set { _targetItemId = value; }
      }

      public BuyAllItemsChangeEventMessage() {}

      /// <summary>
      /// Leaves targetItemId at zero, which is still written because the field is required.
      /// </summary>
      public BuyAllItemsChangeEventMessage(int trackingSource)
      {
        _trackingSource = trackingSource;
      }

    }

  }
}
