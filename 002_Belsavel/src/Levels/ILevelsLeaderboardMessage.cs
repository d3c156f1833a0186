namespace Belsavel.Levels
{
    /// <summary>
    /// The "Leaderboard" model as LevelsLeaderboard reads it.
    /// </summary>
    public interface ILevelsLeaderboardMessage
    {
        LevelsLeaderboardMessage LeaderboardMessage { get; }
    }
}
