/*
 * Protobuf-net contract for a user's standing in world events. It holds a user count and two
 * reward lists for the current event, plus an id, a user count and two matching reward lists for
 * the previous event. The ints are IsRequired and always written, while the four reward arrays are
 * optional repeated fields that start null. No field holds the current event's id, so that id has
 * to come from context.
 */
namespace Belsavel
{
  namespace WorldEvent
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserWorldEventMessage")]
    public partial class UserWorldEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _userCount = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int userCount
      {
        get { return _userCount; }
        set { _userCount = value; }
      }

      /// <summary>
      /// Each WorldEventItemRewardMessage array is written element by element, and null and empty
      /// both produce no bytes. A reader should check for null before iterating.
      /// </summary>
      private global::Belsavel.WorldEvent.WorldEventItemRewardMessage[] _completedUserRewards = null;
      [global::ProtoBuf.ProtoMember(2, Name=@"completedUserRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.WorldEvent.WorldEventItemRewardMessage[] completedUserRewards
      {
        get { return _completedUserRewards; }
        set { _completedUserRewards = value; }
      }

      /// <summary>
      /// Defaults to 0, which a fresh instance also writes, so 0 cannot be told apart from an id
      /// that was never set.
      /// </summary>
      private int _previousWorldEventId = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"previousWorldEventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int previousWorldEventId
      {
        get { return _previousWorldEventId; }
        set { _previousWorldEventId = value; }
      }

      private int _previousUserCount = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"previousUserCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int previousUserCount
      {
        get { return _previousUserCount; }
        set { _previousUserCount = value; }
      }

      private global::Belsavel.WorldEvent.WorldEventItemRewardMessage[] _previousCompletedUserRewards = null;
      [global::ProtoBuf.ProtoMember(5, Name=@"previousCompletedUserRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.WorldEvent.WorldEventItemRewardMessage[] previousCompletedUserRewards
      {
        get { return _previousCompletedUserRewards; }
        set { _previousCompletedUserRewards = value; }
      }

      private global::Belsavel.WorldEvent.WorldEventItemRewardMessage[] _completedCommunityRewards = null;
      [global::ProtoBuf.ProtoMember(6, Name=@"completedCommunityRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.WorldEvent.WorldEventItemRewardMessage[] completedCommunityRewards
      {
        get { return _completedCommunityRewards; }
        set { _completedCommunityRewards = value; }
      }

      private global::Belsavel.WorldEvent.WorldEventItemRewardMessage[] _previousCompletedCommunityRewards = null;
      [global::ProtoBuf.ProtoMember(7, Name=@"previousCompletedCommunityRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.WorldEvent.WorldEventItemRewardMessage[] previousCompletedCommunityRewards
      {
        get { return _previousCompletedCommunityRewards; }
        set { _previousCompletedCommunityRewards = value; }
      }

    }

  }
}
