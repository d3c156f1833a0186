/*
 * Sets up a puzzle board from a level-data message.
 */
using Belsavel.Levels;

namespace Belsavel.Puzzle
{
    public interface IBoardInitializer {
        void SetupBoard(ILevelDataMessage levelData, IPuzzleBoard board);
    }
}
