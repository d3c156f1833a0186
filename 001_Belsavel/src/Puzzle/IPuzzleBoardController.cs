/*
 * Holds a board, returns it cast to a board type, and sets up for a level.
 */
using Belsavel.Levels;

namespace Belsavel.Puzzle
{
    public interface IPuzzleBoardController
    {
        IPuzzleBoard Board { get; }

        /// <summary>
        /// The constraint requires T to implement IPuzzleBoard.
        /// </summary>
        T BoardAsType<T>() where T : IPuzzleBoard;
        void SetupForLevel(ILevelDataMessage msg);
    }
}
