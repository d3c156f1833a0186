/*
 * Bundles the two leaderboard maps as optional nested messages that start out null. A map left
 * null is not written. After reading, either map may still be null if the sender omitted it, so
 * readers must check before use.
 */
using Belsavel.Core.Protobuf;

namespace Belsavel
{
  namespace Levels
  {
    /// <summary>
    /// The "Leaderboard" model: 1 friends, friend id to LevelsLeaderboardFriendMessage; 2 progress,
    /// level id to LevelsLeaderboardLevelMessage.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LevelsLeaderboardMessage")]
    public partial class LevelsLeaderboardMessage : ProtobufMessage, ILevelsLeaderboardMessage
    {
      private global::Belsavel.Levels.LevelsLeaderboardFriendMapMessage _friends = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friends", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Levels.LevelsLeaderboardFriendMapMessage friends
      {
        get { return _friends; }
        set { _friends = value; }
      }

      private global::Belsavel.Levels.LevelsLeaderboardLevelMapMessage _progress = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Levels.LevelsLeaderboardLevelMapMessage progress
      {
        get { return _progress; }
        set { _progress = value; }
      }

      /// <summary>
      /// Returns this very instance, so it acts as an alias of the message, not a snapshot.
      /// </summary>
      public LevelsLeaderboardMessage LeaderboardMessage
      {
        get { return this; }
      }

    }

  }
}
