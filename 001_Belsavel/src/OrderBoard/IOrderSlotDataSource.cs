/*
 * Per-slot queries for order-board slots, all keyed by slot id.
 */
using System.Collections.Generic;
using Belsavel.Rewards;

namespace Belsavel.OrderBoard
{
    public interface IOrderSlotDataSource
    {
        bool CanCompleteSlot(int slotId);
        bool CanPartialCompleteSlot(int slotId);
        /// <summary>
        /// The partial-completion cost and the speed-up cost are separate queries, so the two
        /// prices are reported independently.
        /// </summary>
        int GetPartialCompleteFavorCost(int slotId);
        long GetCooldownForSlot(int slotId);
        List<IReward> GetLootRewards(int slotId);
        int GetFavorCostToSpeedUpSlot(int slotId);
    }
}
