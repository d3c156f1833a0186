/*
 * Answers, for each order system key, whether an item is still asked for and whether some of it is
 * still missing. Each key has one tracker. A tracker is built from a function that sums the
 * system's open requirements into an item-id-to-count map, plus a pair of actions that attach and
 * detach a reset callback on that system's change events. Lookups go through GetTracker, so every
 * query on a known key reaches that system's tracker.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Currency;

namespace Belsavel.Game
{
    /// <summary>
    /// The items the game's order systems still ask for, each system under its key:
    /// "TimedOrderSystem" (the unfulfilled timed orders), "Businesses" (the active business orders)
    /// and "RepairOrderSetSystem" (the active repair orders of items). A key's requirements are
    /// read again once its system has changed its orders. An unknown key asks for nothing.
    /// </summary>
    public static class RequiredItemsTrackerManager
    {
        /// <summary>
        /// The second and third arguments of each tracker take the same reset callback: one adds it
        /// to the system's events and the other removes it from the same events. A new event added
        /// to one action must also be added to the other.
        /// </summary>
        private static readonly Dictionary<string, IRequiredItemsTracker> _trackers = new Dictionary<string, IRequiredItemsTracker>
        {
            { "TimedOrderSystem", new RequiredItemsTracker(TimedOrderRequirements,
                reset => { AppTimedOrderSetManager.OnOrderSetRefreshed += reset; AppTimedOrderSetManager.OnOrderFulfilled += reset; },
                reset => { AppTimedOrderSetManager.OnOrderSetRefreshed -= reset; AppTimedOrderSetManager.OnOrderFulfilled -= reset; }) },
            { "Businesses", new RequiredItemsTracker(BusinessRequirements,
                reset => { AppOrderManager.OnOrderAssigned += reset; AppOrderManager.OnOrderCompleted += reset; },
                reset => { AppOrderManager.OnOrderAssigned -= reset; AppOrderManager.OnOrderCompleted -= reset; }) },
            { "RepairOrderSetSystem", new RequiredItemsTracker(RepairOrderSetRequirements,
                reset => { AppRepairOrderSetManager.Instance.OnOrderSetStarted += reset; AppRepairOrderSetManager.Instance.OnStageComplete += reset; AppRepairOrderSetManager.Instance.OnOrderDelivered += reset; },
                reset => { AppRepairOrderSetManager.Instance.OnOrderSetStarted -= reset; AppRepairOrderSetManager.Instance.OnStageComplete -= reset; AppRepairOrderSetManager.Instance.OnOrderDelivered -= reset; }) },
        };

        private static readonly IRequiredItemsTracker _nullTracker = new NullRequiredItemsTracker();

        public static bool IsRequiredForKey(int itemId, string key)
        {
            return GetTracker(key).IsRequired(itemId);
        }

        public static bool HasRemainingRequirementForKey(int itemId, string key)
        {
            return GetTracker(key).HasRemainingRequirements(itemId);
        }

        private static IRequiredItemsTracker GetTracker(string key)
        {
            // Any key that is not in the table falls back to _nullTracker. A null key throws
            // instead, because the dictionary lookup rejects null keys.
            return _trackers.GetValueOrDefault(key, _nullTracker);
        }

        /// <summary>
        /// Counts only what is still owed. For example, a requirement of 5 with 3 fulfilled adds 2;
        /// a fully fulfilled requirement gives 0 and is dropped by AddRequirement.
        /// </summary>
        private static Dictionary<int, int> TimedOrderRequirements()
        {
            Dictionary<int, int> requirements = new Dictionary<int, int>();
            foreach (IAppTimedOrder order in AppTimedOrderSetManager.Instance.GetUnfulfilledOrders())
            {
                foreach (ItemRequirement requirement in order.GetRequirements())
                {
                    AddRequirement(requirements, requirement.ItemId, requirement.GetRequiredCount() - requirement.GetFulfilledCount());
                }
            }
            return requirements;
        }

        /// <summary>
        /// Adds each requirement's full quantity and subtracts nothing already handed in. Null
        /// entries in the active order list are skipped.
        /// </summary>
        private static Dictionary<int, int> BusinessRequirements()
        {
            Dictionary<int, int> requirements = new Dictionary<int, int>();
            foreach (AppOrder order in AppOrderManager.Instance.GetAllActiveOrders())
            {
                if (order == null)
                {
                    continue;
                }
                foreach (var itemRequirement in order.BaseOrder.ItemRequirements)
                {
                    AddRequirement(requirements, itemRequirement.itemId, itemRequirement.quantity);
                }
            }
            return requirements;
        }

        /// <summary>
        /// Only undelivered orders whose currency is an item count, each at its required count
        /// minus its fulfilled count. Orders paid in other currencies are ignored.
        /// </summary>
        private static Dictionary<int, int> RepairOrderSetRequirements()
        {
            Dictionary<int, int> requirements = new Dictionary<int, int>();
            foreach (CellRepairOrderSetOrderEntity order in AppRepairOrderSetManager.Instance.GetActiveOrders())
            {
                if (order.CurrencyType == CurrencyType.Item && !order.WasDelivered)
                {
                    AddRequirement(requirements, order.RequiredItemId, order.RequiredCount - order.FulfilledCount);
                }
            }
            return requirements;
        }

        /// <summary>
        /// Orders asking for the same item add up; nothing is kept for a count of zero or less.
        /// </summary>
        private static void AddRequirement(Dictionary<int, int> requirements, int itemId, int count)
        {
            if (count <= 0)
            {
                return;
            }
            // A first sight of an item starts from 0. For example, two orders needing 2 and 3 of
            // item 7 leave the entry for 7 at 5.
            requirements[itemId] = requirements.GetValueOrDefault(itemId) + count;
        }
    }
}
