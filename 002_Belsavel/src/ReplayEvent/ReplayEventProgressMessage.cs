/*
 * Records one user's progress in one event as four required protobuf-net fields: user id, event
 * id, current token count and event start time. Required fields are written even at zero, so each
 * arrives on every read, and a zero token count is sent rather than dropped.
 */
namespace Belsavel
{
  namespace ReplayEvent
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplayEventProgressMessage")]
    public partial class ReplayEventProgressMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _userId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int userId
      {
        get { return _userId; }
        set { _userId = value; }
      }

      private int _eventId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int eventId
      {
        get { return _eventId; }
        set { _eventId = value; }
      }

      private int _currentNumberOfReplayEventTokens = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"currentNumberOfReplayEventTokens", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int currentNumberOfReplayEventTokens
      {
        get { return _currentNumberOfReplayEventTokens; }
        set { _currentNumberOfReplayEventTokens = value; }
      }

      private long _eventStartTime = default(long);
      /// <summary>
      /// The start time is a long varint, so it holds values above 2,147,483,647 that an int field
      /// could not. Keep it long so stored values keep their range.
      /// </summary>
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"eventStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long eventStartTime
      {
        get { return _eventStartTime; }
        set { _eventStartTime = value; }
      }

    }

  }
}
