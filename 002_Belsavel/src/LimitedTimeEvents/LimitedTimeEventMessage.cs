/*
 * Describes a limited-time event as required integers plus an optional array of task messages. It
 * does not derive from ProtobufMessage, and LimitedTimeEventListMessage holds instances of it. Its
 * times are 32-bit ints, unlike LimitedTimeSpaceMessage, whose start and end are longs.
 */
namespace Belsavel
{
  namespace LimitedTimeEvents
  {
    /// <summary>
    /// A limited-time event. Field numbers follow LimitedTimeEvent's properties: 1 eventId, 2
    /// startTime, 3 endTime, 4 eventType, 5 minLevel; 6 tasks, the tasks the player works through
    /// in order.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LimitedTimeEventMessage")]
    public partial class LimitedTimeEventMessage
    {
      private int _eventId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int eventId
      {
        get { return _eventId; }
        set { _eventId = value; }
      }

      /// <summary>
      /// A 32-bit int caps this value at 2,147,483,647. Nothing here checks that startTime comes
      /// before endTime.
      /// </summary>
      private int _startTime = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int startTime
      {
        get { return _startTime; }
        set { _startTime = value; }
      }

      private int _endTime = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int endTime
      {
        get { return _endTime; }
        set { _endTime = value; }
      }

      private int _eventType = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"eventType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int eventType
      {
        get { return _eventType; }
        set { _eventType = value; }
      }

      private int _minLevel = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"minLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minLevel
      {
        get { return _minLevel; }
        set { _minLevel = value; }
      }

      /// <summary>
      /// The array starts null, not empty, and protobuf-net builds it only when field 6 appears. An
      /// event with no tasks therefore reads back with tasks still null, so callers must check
      /// before iterating.
      /// </summary>
      private global::Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage[] _tasks = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"tasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage[] tasks
      {
        get { return _tasks; }
        set { _tasks = value; }
      }

    }

  }
}
