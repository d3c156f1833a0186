namespace Belsavel
{
  namespace LimitedTimeEvents
  {
    /// <summary>
    /// One task of a limited-time event: 1 taskIndex, its place in the event's task order.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LimitedTimeEventTaskMessage")]
    public partial class LimitedTimeEventTaskMessage
    {
      private int _taskIndex = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"taskIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int taskIndex
      {
        get { return _taskIndex; }
        set { _taskIndex = value; }
      }

    }

  }
}
