/*
 * Derives game-facing facts about a board cell record from the item definition its item id points
 * to. Each predicate loads that definition through ItemFactory again on every call. The mastery
 * members combine the definition with the completed-order count and the slotted items, and read
 * the star schedule through MasteryStarUtils. Plain buildings report their own population or bonus
 * values, while containers multiply or add up values over their slotted items.
 */
using Belsavel.Items;
using Belsavel.Game.Items;
using Belsavel.Core;

namespace Belsavel.Game
{
    public static class AppCellMessageExtensions
    {
        public static IAppItem GetAppItem(this AppCellMessage message)
        {
            return ItemFactory.LoadById<IAppItem>(message.BaseCell.itemId);
        }

        /// <summary>
        /// Businesses earn stars from their completed orders. A business container counts every
        /// slotted item as fully mastered: a 5-level schedule with 3 items in slots gives 15. Any
        /// other item, or a container with no slot list, yields 0.
        /// </summary>
        public static int GetMasteryLevel(this AppCellMessage message)
        {
            if(message.IsBusiness())         
                return MasteryStarUtils.GetMasteryStarsForNumberOfOrdersFromMasteryStarsSchedule(message.completedOrders);

            if(message.IsBusinessContainer())
            {
                if(message.itemsInSlots != null)
                {
                    return MasteryStarUtils.GetMaxMasteryStarsFromMasteryStarsSchedule() * message.itemsInSlots.Count;
                }

                return 0;              
            }

            return 0;
        }

        public static bool IsMastered(this AppCellMessage message)
        {
            if(!message.IsBusiness())
            {
                return false;
            }

            // Mastered means the completed orders reached the threshold of the schedule's highest
            // level. With thresholds {1:5, 2:15, 3:30} that takes 30 orders.
            int maxOrders = MasteryStarUtils.GetMaxNumberOfOrdersFromMasteryStarsSchedule();  
            return (message.completedOrders >= maxOrders);
        }

        public static bool IsHouse(this AppCellMessage message)
        {
            return message.GetAppItem ().IsHouse;
        }

        public static bool IsCivicBuilding(this AppCellMessage message)
        {
            return message.GetAppItem ().IsCivicBuilding;
        }

        public static bool IsLandmark(this AppCellMessage message)
        {
            return message.GetAppItem ().IsLandmark;
        }

        public static bool IsBusiness(this AppCellMessage message)
        {
            return message.GetAppItem ().IsBusiness;
        }

        public static bool IsTimedOrderBuilding(this AppCellMessage message)
        {
            return message.GetAppItem ().IsTimedOrderBuilding;
        }

        public static bool IsPOI(this AppCellMessage message)
        {
            return message.GetAppItem ().IsPOI;
        }

        public static bool IsContainer(this AppCellMessage message)
        {
            return message.GetAppItem ().IsContainer;
        }

        public static bool IsHouseContainer(this AppCellMessage message)
        {
            return message.GetAppItem ().IsHouseContainer;
        }

        public static bool IsBusinessContainer(this AppCellMessage message)
        {
            return message.GetAppItem ().IsBusinessContainer;
        }

        public static int GetPopulation(this AppCellMessage message)
        {
            IAppItem item = message.GetAppItem();
            // Returns 0 when GetAppItem returns no definition for the cell's item id.
            if (item == null)
            {
                return 0;
            }
            
            // The first matching category wins, so an item flagged both as a house and as a house
            // container returns only its own population.
            if(item.IsHouse || item.IsCivicBuilding || item.IsLandmark)
            {
                return item.Population;
            }
            
            // A house container adds each slotted item's population to its own. For example, own
            // 10 with slots worth 4 and 6 gives 20.
            if (item.IsHouseContainer)
            {
                int population = item.Population;

                if (message.itemsInSlots != null)
                {
                    for (int idx = 0; idx < message.itemsInSlots.Count; ++idx)
                    {
                        IAppItem subItem = ItemFactory.LoadById<IAppItem>(message.itemsInSlots[idx]);
                        population += subItem.Population;
                    }
                }

                return population;
            }

            return 0;
        }

        public static int GetBonusMasteryStars(this AppCellMessage message)
        {
            IAppItem item = message.GetAppItem();
            // Only civic buildings, landmarks and businesses carry bonus stars; every other
            // category gets 0.
            if (item.IsCivicBuilding || item.IsLandmark || item.IsBusiness)
            {
                return item.BonusMasteryStars;
            }

            return 0;
        }
    }
}
