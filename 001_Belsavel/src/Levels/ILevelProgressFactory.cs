/*
 * Creates a fresh level-progress message for the puzzle progress dictionary.
 */
namespace Belsavel.Levels
{
    public interface ILevelProgressFactory
    {
        ILevelProgressMessage MakeLevelProgress();
    }
}
