namespace Belsavel.Levels
{
    /// <summary>
    /// A value of the leaderboard's friends map.
    /// </summary>
    public interface ILevelsLeaderboardFriendMessage
    {
        LevelsLeaderboardFriendMessage FriendMessage { get; }
    }
}
