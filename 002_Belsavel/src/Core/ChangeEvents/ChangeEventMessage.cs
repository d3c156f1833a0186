namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    /// <summary>
    /// The header every change event carries as its field 1: 1 version, the event's place in the
    /// client's queue, and 2 time, when it happened.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChangeEventMessage")]
    public partial class ChangeEventMessage
    {
      private uint _version = default(uint);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint version
      {
        get { return _version; }
        set { _version = value; }
      }

      private long _time = default(long);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long time
      {
        get { return _time; }
        set { _time = value; }
      }

    }

  }
}
