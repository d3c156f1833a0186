/*
 * Protobuf change-event message with a nested CellChangeEventMessage at tag 1, which holds the
 * cell id and the ChangeEventMessage header, followed by craftId at tag 2. The read-only getters
 * at the end expose the nested parts for ICellChangeEvent.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StartCraftChangeEventMessage")]
    public partial class StartCraftChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.ICellChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.CellChangeEventMessage _cellChangeEventMessage = new global::Belsavel.Core.ChangeEvents.CellChangeEventMessage { ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage() };
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cellChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
        set { _cellChangeEventMessage = value; }
      }

      private int _craftId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"craftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int craftId
      {
        get { return _craftId; }
        set { _craftId = value; }
      }

      public StartCraftChangeEventMessage() {}

      /// <summary>
      /// Writes cellId into the nested message. That message already exists because field
      /// initializers run before the constructor body, so no null check is needed here.
      /// </summary>
      public StartCraftChangeEventMessage(int craftId, ulong cellId)
      {
        _cellChangeEventMessage.cellId = cellId;
        _craftId = craftId;
      }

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
