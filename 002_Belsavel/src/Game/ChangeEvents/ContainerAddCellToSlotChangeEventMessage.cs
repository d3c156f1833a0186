namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ContainerAddCellToSlotChangeEventMessage")]
    public partial class ContainerAddCellToSlotChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.Core.ChangeEvents.CellChangeEventMessage _cellChangeEventMessage = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cellChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
        set { _cellChangeEventMessage = value; }
      }

      private ulong _addedCellId = default(ulong);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"addedCellId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong addedCellId
      {
        get { return _addedCellId; }
        set { _addedCellId = value; }
      }

    }

  }
}
