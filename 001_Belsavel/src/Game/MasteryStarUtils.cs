/*
 * Reads the mastery-star schedule from the app constants: a map from star level, starting at 1, to
 * the total completed orders that level needs. The methods turn an order count into stars, give
 * the top level and its threshold, and give the orders between adjacent levels. A separate method
 * computes a cell's daily revenue from its tile count. An empty schedule makes the first three
 * schedule methods return 0.
 */
using System;
using Belsavel.Core;
using Belsavel.CellBoard;
using Belsavel.Game.Items;
using Belsavel.Items;

namespace Belsavel.Game
{
    public static class MasteryStarUtils
    {
        public static int GetMasteryStarsForNumberOfOrdersFromMasteryStarsSchedule(int completedOrders)
        {
            if (GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderAmountForMasteryStarSchedule.Count == 0)
            {
                return 0;
            }
            
            var totalMasteryStarsFromSchedule = 0;
            
            // Levels are walked upward and the loop stops at the first threshold above
            // completedOrders, so the result is the highest level reached in sequence. With {1:5,
            // 2:15, 3:30} and 20 orders, levels 1 and 2 pass and level 3 stops the loop, giving 2.
            for (int masteryIdx = 1; masteryIdx <= GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderAmountForMasteryStarSchedule.Count; masteryIdx++) 
            {
                var ordersNeeded = GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderAmountForMasteryStarSchedule[masteryIdx];
                
                if (ordersNeeded > completedOrders)
                    break;

                totalMasteryStarsFromSchedule = masteryIdx;
            }
            
            int maxMastery = GetMaxMasteryStarsFromMasteryStarsSchedule();
            
            // The result is capped at the schedule's level count.
            totalMasteryStarsFromSchedule = Math.Min(totalMasteryStarsFromSchedule, maxMastery);
            
            return totalMasteryStarsFromSchedule;
        }

        public static int GetMaxMasteryStarsFromMasteryStarsSchedule()
        {
            if (GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderAmountForMasteryStarSchedule.Count == 0)
            {
                return 0;
            }

            var masteryCount = GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderAmountForMasteryStarSchedule.Count;
            
            return masteryCount;
        }
        
        public static int GetMaxNumberOfOrdersFromMasteryStarsSchedule()
        {
            if (GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderAmountForMasteryStarSchedule.Count == 0)
            {
                return 0;
            }

            // The highest level's key is taken to be the entry count. With {1:5, 2:15, 3:30} this
            // reads key 3 and returns 30.
            var maxOrders = GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderAmountForMasteryStarSchedule[GetMaxMasteryStarsFromMasteryStarsSchedule()];
            
            return maxOrders;
        }
        
        public static int GetAdditionalOrdersForMasteryLevel(int masteryLevel)
        {
            // For level 2 in {1:5, 2:15, 3:30} this yields 15 - 5 = 10. Level 1 has no level 0 and
            // returns its full 5, and a level missing from the schedule returns 0.
            var previousMasteryLevel = masteryLevel - 1;
            
            if(GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderAmountForMasteryStarSchedule.ContainsKey(masteryLevel))
            {
                var requiredOrdersForMastered = GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderAmountForMasteryStarSchedule[masteryLevel];
                
                if(GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderAmountForMasteryStarSchedule.ContainsKey(previousMasteryLevel))
                {
                    var previousOrdersForMastered = GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderAmountForMasteryStarSchedule[previousMasteryLevel];
                    return requiredOrdersForMastered - previousOrdersForMastered;
                }
                
                return requiredOrdersForMastered;
            }
            
            return 0;
        }

        public static int GetDailyRevenueWhenMastered(ulong cellId)
        {
            AppCellMessage roadCell = GameContextModel<BoardMessage, AppBoard>.Instance.GetCellById(cellId);

            if (roadCell != null)
            {
                // Revenue is the cell item's tile count times RevenuePerTile; for example, 4 tiles
                // at 25 per tile give 100. An unknown cell id gives 0.
                return roadCell.GetAppItem().CellBoardItem.TileCount * GameContextModel<AppConstantsMessage, AppConstants>.Instance.RevenuePerTile;
            }

            return 0;
        }
    }
}
