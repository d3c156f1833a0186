/*
 * Records adding one cell into a slot of another: the event's own cell id goes in the wrapped
 * CellChangeEventMessage, while the added cell travels separately as addedCellId.
 */
namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ContainerAddCellToSlotChangeEventMessage")]
    public partial class ContainerAddCellToSlotChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.ICellChangeEvent
    {
      /// <summary>
      /// Pre-built with its nested base message, so the ChangeEventMessage property does not return
      /// null on a new event.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.CellChangeEventMessage _cellChangeEventMessage = new global::Belsavel.Core.ChangeEvents.CellChangeEventMessage { ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage() };
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cellChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
        set { _cellChangeEventMessage = value; }
      }

      private ulong _addedCellId = default(ulong);
      /// <summary>
      /// A ulong written as a plain varint under TwosComplement; required, so id 0 is still sent,
      /// and values at or above 2^63 take ten bytes.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"addedCellId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong addedCellId
      {
        get { return _addedCellId; }
        set { _addedCellId = value; }
      }

      public ContainerAddCellToSlotChangeEventMessage() {}

      /// <summary>
      /// The two ids share a type and are easy to swap: the first goes into the wrapper's cellId,
      /// the second into addedCellId.
      /// </summary>
      public ContainerAddCellToSlotChangeEventMessage(ulong cellId, ulong addedCellId)
      {
        _cellChangeEventMessage.cellId = cellId;
        _addedCellId = addedCellId;
      }

      /// <summary>
      /// Read through the current wrapper, so it follows any replacement made through the
      /// cellChangeEventMessage setter.
      /// </summary>
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _cellChangeEventMessage.ChangeEventMessage; }
      }

      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage CellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
      }

    }

  }
}
