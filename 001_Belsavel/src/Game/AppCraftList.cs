/*
 * Answers mastery-star and city-hall queries over the craft definitions in the inherited Data.data
 * dictionary. Each method walks every value and skips any entry that is not an AppCraftMessage.
 * The two set queries collect matching crafts into a HashSet. The highest-unlock query keeps a
 * running maximum instead.
 */
using Belsavel.Core.Protobuf;
using Belsavel.Crafting;
using System.Collections.Generic;
namespace Belsavel.Game
{
    public class AppCraftList: BaseCraftList<AppCraftMessage, AppCraftList>
    {
        /// <summary>
        /// Both bounds are inclusive, so a range of 3 to 5 returns crafts needing 3, 4 or 5 stars.
        /// A start above the end gives an empty set.
        /// </summary>
        public HashSet<AppCraftMessage> GetCraftsUnlockedForMasteryStarsInRange(int startingMasteryStars, int endingMasteryStars)
        {
            var crafts = new HashSet<AppCraftMessage>();
            foreach (var craftObj in Data.data.Values)
            {
                var craft = craftObj as AppCraftMessage;
                if (craft == null)
                {
                    continue;
                }
                else if (craft.requiredMasteryStars <= endingMasteryStars && craft.requiredMasteryStars >= startingMasteryStars)
                {
                    crafts.Add(craft);
                }
            }

            return crafts;
        }

        /// <summary>
        /// The maximum starts at 0, so the result is 0 when no craft is unlocked or when every
        /// unlocked craft needs zero stars. Only crafts whose IsUnlocked returns true count.
        /// </summary>
        public int GetHighestMasteryStarCraftUnlock()
        {
            int highestUnlockedRequirement = 0;
            foreach (var craftObj in Data.data.Values)
            {
                var craft = craftObj as AppCraftMessage;
                if (craft == null)
                {
                    continue;
                }
                else if (craft.IsUnlocked() && craft.requiredMasteryStars > highestUnlockedRequirement)
                {
                    highestUnlockedRequirement = craft.requiredMasteryStars;
                }
            }

            return highestUnlockedRequirement;
        }

        /// <summary>
        /// The level must match exactly, so crafts needing a lower city hall level are not in the
        /// set.
        /// </summary>
        public HashSet<AppCraftMessage> GetCraftsUnlockedForCityHallLevel(int cityHallLevel)
        {
            var crafts = new HashSet<AppCraftMessage>();
            foreach (var craftObj in Data.data.Values)
            {
                var craft = craftObj as AppCraftMessage;
                if (craft == null)
                {
                    continue;
                }
                else if (craft.requiredCityHallLevel == cityHallLevel)
                {
                    crafts.Add(craft);
                }
            }

            return crafts;
        }
	}
}
