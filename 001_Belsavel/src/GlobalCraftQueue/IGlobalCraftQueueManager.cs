using System;
using System.Collections.Generic;

namespace Belsavel.GlobalCraftQueue
{
    public interface IGlobalCraftQueueManager : IDisposable
    {
        void Initialize();

        /// <summary>
        /// Cost and time queries take "now" explicitly so results are deterministic for a given
        /// timestamp.
        /// </summary>
        int GetFertilizeCost(int craftQueueId, int slotIndex, long now);
        long TimeRemainingUntilSlotFinishes(int craftQueueId, int slotIndex, long now);
        long TimeRemainingUntilItemCrafted(int itemId);
        Dictionary<int, long> GetTimeRemainingForSlots(int craftQueueId, long now);

        bool CanUnlockNextSlot(int craftQueueId);
        int UnlockNextSlotCost(int craftQueueId);

        /// <summary>
        /// Maps a queue to the board cell it lives on; the id is unsigned 64-bit.
        /// </summary>
        ulong GetCellIdForGlobalCraftQueueId(int craftQueueId);
        bool IsCraftQueued(int craftQueueId, int craftId);

        /// craftId: the Craft's id, not its possibly-distinct output item's itemId
        List<int> UserCraftQueueIdsWithCraft(int craftId);

        /// craftId: the Craft's id, not its possibly-distinct output item's itemId
        int CraftsQueued(int craftId);

        /// itemId: the output item's itemId, not the Craft's id
        int CraftsQueuedWithProductItemId(int itemId);

        /// itemId: the output item's itemId, not the Craft's id
        List<IGlobalCraftQueueMessage> GlobalCraftQueueIdForProductItemId(int itemId);

        /// <summary>
        /// Mutating calls return false when the action could not be applied.
        /// </summary>
        bool EnqueueGlobalCraft(int craftQueueId, int craftId);
        bool FertilizeGlobalCraft(int craftQueueId, int slotIndex);
        /// <summary>
        /// slotIndex defaults to the first slot.
        /// </summary>
        bool StoreGlobalCraft(int craftQueueId, int slotIndex = 0);
        bool UnlockNextSlot(int craftQueueId);

        /// <summary>
        /// Idempotent setup: queues that already exist are left alone.
        /// </summary>
        void AddGlobalCraftQueuesIfMissing(List<int> craftQueueIds);
        void AddIndividualGlobalCraftQueueIfMissing(int craftQueueId);

        bool IsGlobalCraftQueueFull(int globalCraftQueueId);
        bool IsGlobalCraftQueueLocked(int globalCraftQueueId);
    }
}
