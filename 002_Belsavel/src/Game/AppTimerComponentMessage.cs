/*
 * Holds the state of one timer as three longs (cooldown, timeout and start time) plus a started
 * flag. All four fields are required, so a timer that has not started still writes started as
 * false and its other values, even when 0.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppTimerComponentMessage")]
    public partial class AppTimerComponentMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private long _cooldown = default(long);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cooldown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long cooldown
      {
        get { return _cooldown; }
        set { _cooldown = value; }
      }

      private long _timeout = default(long);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"timeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long timeout
      {
        get { return _timeout; }
        set { _timeout = value; }
      }

      /// <summary>
      /// As a varint, a start value of 1,000,000 takes three bytes; nothing in this class fixes its
      /// unit.
      /// </summary>
      private long _startTime = default(long);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long startTime
      {
        get { return _startTime; }
        set { _startTime = value; }
      }

      private bool _started = default(bool);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"started", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool started
      {
        get { return _started; }
        set { _started = value; }
      }

    }

  }
}
