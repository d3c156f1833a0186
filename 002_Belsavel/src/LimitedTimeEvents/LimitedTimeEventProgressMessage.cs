/*
 * Holds a player's progress through one limited-time event as four required ints, so all four are
 * written even when they are zero. It does not derive from ProtobufMessage, and
 * LimitedTimeEventProgressListMessage holds instances of it.
 */
namespace Belsavel
{
  namespace LimitedTimeEvents
  {
    /// <summary>
    /// A player's progress in one limited-time event, in the order LimitedTimeEventProgress reads
    /// it: 1 eventId, 2 eventDialogSeenFlag, 3 currentTaskId, 4 lastEventDialogSeenTime.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LimitedTimeEventProgressMessage")]
    public partial class LimitedTimeEventProgressMessage
    {
      private int _eventId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int eventId
      {
        get { return _eventId; }
        set { _eventId = value; }
      }

      /// <summary>
      /// Stored as an int rather than a bool, so values other than 0 and 1 survive a round trip
      /// unchanged.
      /// </summary>
      private int _eventDialogSeenFlag = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"eventDialogSeenFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int eventDialogSeenFlag
      {
        get { return _eventDialogSeenFlag; }
        set { _eventDialogSeenFlag = value; }
      }

      /// <summary>
      /// currentTaskId and lastEventDialogSeenTime are both 32-bit ints. Nothing here ties
      /// currentTaskId to a position in LimitedTimeEventMessage.tasks.
      /// </summary>
      private int _currentTaskId = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"currentTaskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int currentTaskId
      {
        get { return _currentTaskId; }
        set { _currentTaskId = value; }
      }

      private int _lastEventDialogSeenTime = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"lastEventDialogSeenTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int lastEventDialogSeenTime
      {
        get { return _lastEventDialogSeenTime; }
        set { _lastEventDialogSeenTime = value; }
      }

    }

  }
}
