namespace Belsavel.Core
{
    /// <summary>
    /// Something available only within a range of user levels.
    /// </summary>
    public interface ILevelRangeInfo
    {
        int MinLevel { get; }
        int MaxLevel { get; }
    }
}
