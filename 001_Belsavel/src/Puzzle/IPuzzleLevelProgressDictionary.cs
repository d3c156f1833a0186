/*
 * Stores per-level progress. It creates missing entries through a settable factory, records the
 * score and stars for a level, answers whether a level has progress or is beaten, and unlocks
 * levels against the level data.
 */
using Belsavel.Levels;

namespace Belsavel.Puzzle
{
    public interface IPuzzleLevelProgressDictionary {
        ILevelProgressFactory LevelProgressFactory { get; set; }

        ILevelProgressMessage LevelProgressForLevel(int levelId);

        bool HasProgress(int levelId);
        bool HasBeatenLevel(int levelId);
        /// <summary>
        /// Takes both score and stars, so the caller supplies the stars, for example from
        /// IScoreCalculator.Stars.
        /// </summary>
        void UpdateLevelProgressForLevel(int levelId, int score, int stars);

        void UnlockLevels(IPuzzleLevelDataDictionary levelDatas);
    }
}
