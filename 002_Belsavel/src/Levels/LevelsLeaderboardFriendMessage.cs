/*
 * A single required furthestLevel integer, written even when it is 0, plus FriendMessage, which
 * returns this same instance.
 */
namespace Belsavel
{
  namespace Levels
  {
    /// <summary>
    /// One friend on the levels leaderboard, keyed by friend id: 1 furthestLevel.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LevelsLeaderboardFriendMessage")]
    public partial class LevelsLeaderboardFriendMessage : ILevelsLeaderboardFriendMessage
    {
      private int _furthestLevel = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"furthestLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int furthestLevel
      {
        get { return _furthestLevel; }
        set { _furthestLevel = value; }
      }

      /// <summary>
      /// Hands back the object itself rather than a copy, so edits made through it reach this
      /// message.
      /// </summary>
      public LevelsLeaderboardFriendMessage FriendMessage
      {
        get { return this; }
      }

    }

  }
}
