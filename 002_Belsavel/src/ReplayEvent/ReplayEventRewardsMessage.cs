/*
 * Bundles the token rewards, a reward tier dictionary, under tag 1 with the leaderboard rewards
 * under tag 2. Both are optional and null until set. A null field is left off the wire, so a
 * reader gets null again and must check.
 */
namespace Belsavel
{
  namespace ReplayEvent
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplayEventRewardsMessage")]
    public partial class ReplayEventRewardsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage _tokenRewardsMessage = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tokenRewardsMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage tokenRewardsMessage
      {
        get { return _tokenRewardsMessage; }
        set { _tokenRewardsMessage = value; }
      }

      private global::Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage _leaderboardRewardsMessage = null;
      /// <summary>
      /// Tag 2 uses the same leaderboard rewards type as the performance-tier message, so code that
      /// reads this part works for both.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leaderboardRewardsMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage leaderboardRewardsMessage
      {
        get { return _leaderboardRewardsMessage; }
        set { _leaderboardRewardsMessage = value; }
      }

    }

  }
}
