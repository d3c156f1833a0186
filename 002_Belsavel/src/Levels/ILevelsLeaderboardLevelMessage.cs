namespace Belsavel.Levels
{
    /// <summary>
    /// A value of the leaderboard's per-level map.
    /// </summary>
    public interface ILevelsLeaderboardLevelMessage
    {
        LevelsLeaderboardLevelMessage LevelMessage { get; }
    }
}
