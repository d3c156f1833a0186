/*
 * Level data queries: all level ids, the furthest levels reached, and unlock checks, all given the
 * player's progress.
 */
using System.Collections.Generic;

namespace Belsavel.Puzzle
{
    public interface IPuzzleLevelDataDictionary {
        List<int> AllLevelIds();
        List<int> FurthestLevels(IPuzzleLevelProgressDictionary levelProgress);
        bool IsUnlocked(int levelId, IPuzzleLevelProgressDictionary levelProgress);
    }
}
