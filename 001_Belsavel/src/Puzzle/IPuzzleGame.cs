/*
 * A puzzle game with a settable score calculator, level setup on a given board, and move handling.
 */
using Belsavel.Levels;

namespace Belsavel.Puzzle
{
    public interface IPuzzleGame {
        IScoreCalculator ScoreCalculator { get; set; }

        void SetupForLevel(ILevelDataMessage levelData, IPuzzleBoard board);

        void MakeMove();
        bool CanStillMakeMoves();
    }
}
