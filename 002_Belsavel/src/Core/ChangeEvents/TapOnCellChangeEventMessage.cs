/*
 * Protobuf change-event message carrying only a nested CellChangeEventMessage at tag 1, which
 * holds the cell id and the ChangeEventMessage header.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TapOnCellChangeEventMessage")]
    public partial class TapOnCellChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.ICellChangeEvent
    {
      /// <summary>
      /// Field 1 is not required, so a null value would be omitted on write. However, both getters
      /// below dereference it and would throw on null.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.CellChangeEventMessage _cellChangeEventMessage = new global::Belsavel.Core.ChangeEvents.CellChangeEventMessage { ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage() };
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cellChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
        set { _cellChangeEventMessage = value; }
      }

      public TapOnCellChangeEventMessage() {}

      /// <summary>
      /// Sets only the cell id inside the nested message created by the field initializer.
      /// </summary>
      public TapOnCellChangeEventMessage(ulong cellId)
      {
        _cellChangeEventMessage.cellId = cellId;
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
