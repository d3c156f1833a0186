/*
 * Marks completion of a repair order set stage on one map cell. The cell id travels in a nested
 * CellChangeEventMessage under tag 1 and the stage under tag 2.
 */
namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RepairOrderSetCompleteStageChangeEventMessage")]
    public partial class RepairOrderSetCompleteStageChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.ICellChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.CellChangeEventMessage _cellChangeEventMessage = new global::Belsavel.Core.ChangeEvents.CellChangeEventMessage { ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage() };
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cellChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
        set { _cellChangeEventMessage = value; }
      }

      /// <summary>
      /// Null until assigned, and protobuf-net omits a null member, so an event built with the
      /// empty constructor sends no stage at all.
      /// </summary>
      private global::Belsavel.Game.UserRepairOrderSetStageMessage _stageMessage = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stageMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.UserRepairOrderSetStageMessage stageMessage
      {
        get { return _stageMessage; }
        set { _stageMessage = value; }
      }

      public RepairOrderSetCompleteStageChangeEventMessage() {}

      /// <summary>
      /// stageMessage is stored as given, including null, and the base ChangeEventMessage stays the
      /// one created by the field initializer.
      /// </summary>
      public RepairOrderSetCompleteStageChangeEventMessage(ulong cellId, global::Belsavel.Game.UserRepairOrderSetStageMessage stageMessage)
      {
        _cellChangeEventMessage.cellId = cellId;
        _stageMessage = stageMessage;
      }

      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _cellChangeEventMessage.ChangeEventMessage; }
      }

      /// <summary>
      /// Returns the same object as cellChangeEventMessage, under the PascalCase name and without a
      /// setter; only the lowercase property is serialized.
      /// </summary>
      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage CellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
      }

    }

  }
}
