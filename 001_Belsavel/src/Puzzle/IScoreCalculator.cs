/*
 * Tracks a settable score and read-only stars against a list of target scores, with setup and
 * reset calls.
 */
using System.Collections.Generic;

namespace Belsavel.Puzzle
{
    public interface IScoreCalculator
    {
        int Score { get; set; }
        int Stars { get; }

        List<int> TargetScores();

        void Initialize();
        void Reset();
    }
}
