/*
 * Pairs two optional nested messages as a protobuf-net contract: solo rewards under tag 1 and
 * leaderboard rewards under tag 2. Both start null and are written only when set, so a reader gets
 * null for any part the sender left out and must check before use.
 */
namespace Belsavel
{
  namespace ReplayEvent
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplayEventPerformanceTiersRewardsMessage")]
    public partial class ReplayEventPerformanceTiersRewardsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.ReplayEvent.ReplayEventSoloRewardsMessage _soloRewardsMessage = null;
      /// <summary>
      /// The Default format embeds the nested message with a length prefix, and that message's own
      /// contract governs its contents.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"soloRewardsMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.ReplayEvent.ReplayEventSoloRewardsMessage soloRewardsMessage
      {
        get { return _soloRewardsMessage; }
        set { _soloRewardsMessage = value; }
      }

      private global::Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage _leaderboardRewardsMessage = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leaderboardRewardsMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage leaderboardRewardsMessage
      {
        get { return _leaderboardRewardsMessage; }
        set { _leaderboardRewardsMessage = value; }
      }

    }

  }
}
