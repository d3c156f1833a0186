/*
 * Protobuf change-event message with eight payload fields after the ChangeEventMessage header:
 * seven required integers and one repeated string list, rewardThresholds. With no constructor of
 * its own, an instance starts empty and is filled through setters, so every integer starts at 0
 * and the list starts empty. Tags 1 to 9 define the wire layout, so renumbering any of them breaks
 * reading of data already encoded.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplayEventProgressChangeEventMessage")]
    public partial class ReplayEventProgressChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// Starts as a fresh header so ChangeEventMessage is non-null for IChangeEvent callers until
      /// it is replaced.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _level = default(int);
      /// <summary>
      /// Like every required integer in this message, level is written even when it is 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int level
      {
        get { return _level; }
        set { _level = value; }
      }

      private int _eventId = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int eventId
      {
        get { return _eventId; }
        set { _eventId = value; }
      }

      private int _startTime = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int startTime
      {
        get { return _startTime; }
        set { _startTime = value; }
      }

      private int _progressGained = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"progressGained", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int progressGained
      {
        get { return _progressGained; }
        set { _progressGained = value; }
      }

      /// <summary>
      /// Starts as an empty list rather than null, so callers can Add to it directly. As a
      /// non-required repeated field, an empty list contributes nothing to the encoded message.
      /// </summary>
      private global::System.Collections.Generic.List<string> _rewardThresholds = new global::System.Collections.Generic.List<string>();
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rewardThresholds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<string> rewardThresholds
      {
        get { return _rewardThresholds; }
        set { _rewardThresholds = value; }
      }

      private int _enterLevelTime = default(int);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"enterLevelTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int enterLevelTime
      {
        get { return _enterLevelTime; }
        set { _enterLevelTime = value; }
      }

      private int _userLevel = default(int);
      /// <summary>
      /// userLevel and league sit at tags 8 and 9 here but at tags 5 and 6 in
      /// ReplayEventGainInitialProgressBonusChangeEventMessage, so field numbers must be checked
      /// for each message and not assumed to match.
      /// </summary>
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"userLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int userLevel
      {
        get { return _userLevel; }
        set { _userLevel = value; }
      }

      private int _league = default(int);
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"league", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int league
      {
        get { return _league; }
        set { _league = value; }
      }

    }

  }
}
