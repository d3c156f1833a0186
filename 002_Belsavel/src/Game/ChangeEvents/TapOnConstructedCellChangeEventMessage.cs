/*
 * Records a tap on a constructed map cell together with an item id. The cell id lives in the
 * nested CellChangeEventMessage under tag 1, and the item id is a required varint under tag 2.
 */
namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TapOnConstructedCellChangeEventMessage")]
    public partial class TapOnConstructedCellChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.ICellChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.CellChangeEventMessage _cellChangeEventMessage = new global::Belsavel.Core.ChangeEvents.CellChangeEventMessage { ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage() };
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cellChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
        set { _cellChangeEventMessage = value; }
      }

      private int _itemId = default(int);
      /// <summary>
      /// Required, so an itemId of 0 is still written to the stream.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      public TapOnConstructedCellChangeEventMessage() {}

      /// <summary>
      /// Example: (42, 9) sets the nested cellId to 42 and itemId to 9, leaving the initializer's
      /// base event in place.
      /// </summary>
      public TapOnConstructedCellChangeEventMessage(ulong cellId, int itemId)
      {
        _cellChangeEventMessage.cellId = cellId;
        _itemId = itemId;
      }

      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _cellChangeEventMessage.ChangeEventMessage; }
      }

      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage CellChangeEventMessage
      {
        // Same object as cellChangeEventMessage; only that lowercase property is serialized.
        get { return _cellChangeEventMessage; }
      }

    }

  }
}
