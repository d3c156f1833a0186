using System.Collections.Generic;

namespace Belsavel.Game
{
    /// <summary>
    /// Lookups into the order schedules of the app constants, used when the next order of a
    /// business is picked.
    /// </summary>
    public static class AppOrderScheduleMessageExtensions
    {
        /// <summary>
        /// The difficulty whose star range holds the stars, min inclusive and max exclusive; -1
        /// when no range holds them.
        /// </summary>
        public static int GetDifficultyForMasteryStars(this OrderDifficultyStarsScheduleMessage message, int masteryStars)
        {
            foreach (KeyValuePair<int, MasteryStarsRangeMessage> difficultyRange in message.data)
            {
                if (masteryStars >= difficultyRange.Value.masteryStarsMinInclusive && masteryStars < difficultyRange.Value.masteryStarsMaxExclusive)
                {
                    return difficultyRange.Key;
                }
            }
            return -1;
        }

        /// <summary>
        /// The share of a board's orders that should have this difficulty, for example 0.3; 0 for
        /// a difficulty the schedule leaves out.
        /// </summary>
        public static float GetIdealPercentageSpreadForDifficulty(this OrderDifficultySpreadScheduleMessage message, int difficulty)
        {
            float percentage;
            if (message._schedule == null || !message._schedule.data.TryGetValue(difficulty, out percentage))
            {
                return 0f;
            }
            return percentage;
        }
    }
}
