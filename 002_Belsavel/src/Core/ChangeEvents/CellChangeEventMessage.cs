namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    /// <summary>
    /// The part every change event on a board cell shares: 1 the change event header, 2 the id of
    /// the cell it applies to.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CellChangeEventMessage")]
    public partial class CellChangeEventMessage
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private ulong _cellId = default(ulong);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cellId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong cellId
      {
        get { return _cellId; }
        set { _cellId = value; }
      }

    }

  }
}
