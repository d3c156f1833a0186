namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RepairOrderSetCompleteStageChangeEventMessage")]
    public partial class RepairOrderSetCompleteStageChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.Core.ChangeEvents.CellChangeEventMessage _cellChangeEventMessage = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cellChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
        set { _cellChangeEventMessage = value; }
      }

      private global::Belsavel.Game.UserRepairOrderSetStageMessage _stageMessage = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stageMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.UserRepairOrderSetStageMessage stageMessage
      {
        get { return _stageMessage; }
        set { _stageMessage = value; }
      }

    }

  }
}
