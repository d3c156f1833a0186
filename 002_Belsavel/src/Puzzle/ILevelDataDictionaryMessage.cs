/*
 * Exposes a LevelDataDictionaryMessage through one read-only property for implementing types.
 */
using Belsavel.Levels;

namespace Belsavel.Puzzle
{
    public interface ILevelDataDictionaryMessage
    {
        LevelDataDictionaryMessage LevelDataDictionary { get; }
    }
}
