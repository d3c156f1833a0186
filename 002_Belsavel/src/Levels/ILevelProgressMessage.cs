namespace Belsavel.Levels
{
    /// <summary>
    /// A player's progress on one level, as the puzzle level code hands it around.
    /// </summary>
    public interface ILevelProgressMessage
    {
    }
}
