/*
 * Lets an implementing type hand out its LevelDataMessage through one read-only property.
 */
using Belsavel.Levels;

namespace Belsavel.Puzzle
{
    public interface ILevelDataMessage
    {
        LevelDataMessage LevelData { get; }
    }
}
