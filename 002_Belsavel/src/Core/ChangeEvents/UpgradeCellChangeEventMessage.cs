/*
 * Carries a cell upgrade: the target cell id inside a nested CellChangeEventMessage, whose own
 * ChangeEventMessage header is created up front, plus the new item id. Only cellChangeEventMessage
 * and newItemId are wire members. ChangeEventMessage and CellChangeEventMessage are read-only
 * views over that same nested object and are not serialized.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpgradeCellChangeEventMessage")]
    public partial class UpgradeCellChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.ICellChangeEvent
    {
      /// <summary>
      /// Both nesting levels exist from construction, so the constructor below can write cellId,
      /// and ChangeEventMessage can read the header, without null checks.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.CellChangeEventMessage _cellChangeEventMessage = new global::Belsavel.Core.ChangeEvents.CellChangeEventMessage { ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage() };
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cellChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage
      {
        get { return _cellChangeEventMessage; }
        set { _cellChangeEventMessage = value; }
      }

      private int _newItemId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"newItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int newItemId
      {
        get { return _newItemId; }
        set { _newItemId = value; }
      }

      public UpgradeCellChangeEventMessage() {}

      public UpgradeCellChangeEventMessage(ulong cellId, int newItemId)
      {
        _cellChangeEventMessage.cellId = cellId;
        _newItemId = newItemId;
      }

      /// <summary>
      /// Reads through the nested message, so it throws NullReferenceException if
      /// cellChangeEventMessage has been set to null.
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
