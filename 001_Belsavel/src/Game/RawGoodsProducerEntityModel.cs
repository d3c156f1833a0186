/*
 * Describes one raw-goods producer entity's global craft queue. The entity message fixes the queue
 * id and name at construction. Queue contents, lock state and timing are read fresh from the user
 * queue data and the global craft queue manager on every property access. Only slot 0 of the user
 * queue is used for the craft id, remaining time and total time. IsReady and IsCrafting both
 * require IsQueued and differ only in whether time remains, and IsIdle means the queue is neither
 * queued nor locked.
 */
using System;
using System.Collections.Generic;

using Belsavel.CellBoard;
using Belsavel.Crafting;
using Belsavel.GlobalCraftQueue;
using Belsavel.Items;
using Belsavel.Core;

namespace Belsavel.Game
{
    public class RawGoodsProducerEntityModel
    {
        protected ICellMessage _cellMessage;
        protected int _craftQueueId;

        public RawGoodsProducerEntityModel(int entityId, RawGoodsProducerCellModel cellModel)
        {
            AppEntityMessage entityMessage = GameContextModel<EntityDictionaryMessage, AppEntityList>.Instance.LoadById(entityId);
            // An unknown entity leaves the queue id at 0 and Name null.
            if (entityMessage != null)
            {
                _craftQueueId = entityMessage.globalCraftQueueId;
                Name = entityMessage.name;
            }
            CellModel = cellModel;
        }

        public RawGoodsProducerCellModel CellModel { get; private set; } //per train station

        public int CraftQueueId
        {
            get { return _craftQueueId; }
        }

        public int QueuedCraftId
        {
            get
            {
                UserGlobalCraftQueueMessage userCraftQueue = GameContextModel<UserGlobalCraftQueueDictionaryMessage, UserGlobalCraftQueueList>.Instance.LoadByCraftQueueId(CraftQueueId);
                if (userCraftQueue != null && userCraftQueue.queueCrafts.Count > 0)
                {
                    // Returns the craft at the front of the queue, or 0 when nothing is queued.
                    return userCraftQueue.queueCrafts[0].craftId;
                }
                return 0;
            }
        }

        public string Name { get; private set; }

        public List<int> GetBaseGoodPackagesToPresent()
        {
            List<int> currentUnlockedList = new List<int>();
            List<int> fullPackageList = CellModel.PackageCraftIdList();

            for(int i=0; i<fullPackageList.Count; ++i)
            {
                AppCraftMessage craftMessage = GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.LoadById(fullPackageList[i]);
                // The id is added before the check, so the first locked package is included and
                // ends the list, e.g. [A unlocked, B unlocked, C locked, D] yields [A, B, C].
                currentUnlockedList.Add(fullPackageList[i]);
                if (!craftMessage.IsUnlocked())
                {
                    // stop including packages since we've reached a package the player's level is not high enough to unlock
                    break;
                }
            }
            return currentUnlockedList;
        }

        public Boolean IsIdle
        {
            // A locked queue is never idle, even when it is empty.
            get { return !IsQueued && !IsLocked; }
        }

        public Boolean IsQueued
        {
            get { return !GameContextModel<UserGlobalCraftQueueDictionaryMessage, UserGlobalCraftQueueList>.Instance.IsQueueEmpty(CraftQueueId); }
        }

        public Boolean IsReady
        {
            // A queued craft counts as ready once its remaining time is zero or negative.
            get { return IsQueued && !(TimeRemaining > 0); }
        }

        public Boolean IsLocked
        {
            get { return GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().IsGlobalCraftQueueLocked(CraftQueueId); }
        }

        public Boolean IsCrafting
        {
            // Every queued craft is exactly one of ready or crafting.
            get { return IsQueued && TimeRemaining > 0; }
        }

        public Boolean CanUnlock
        {
            get { return GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().CanUnlockNextSlot(CraftQueueId); }
        }

        public long TimeRemaining
        {
            get
            {
                // An empty queue reports 0 remaining, just as TotalTime reports 0.
                if (IsQueued)
                {
                    UserGlobalCraftQueueMessage userCraftQueue = GameContextModel<UserGlobalCraftQueueDictionaryMessage, UserGlobalCraftQueueList>.Instance.LoadByCraftQueueId(CraftQueueId);
                    if (userCraftQueue != null && userCraftQueue.queueCrafts != null && userCraftQueue.queueCrafts.Count > 0)
                    {
                        // Measured for slot 0 at the current time.
                        long timeLeft = GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().TimeRemainingUntilSlotFinishes(CraftQueueId, 0, TimeUtils.Now);
                        return timeLeft;
                    }
                }
                return 0;
            }
        }

        public long TotalTime
        {
            get
            {
                if (IsQueued)
                {
                    UserGlobalCraftQueueMessage userCraftQueue = GameContextModel<UserGlobalCraftQueueDictionaryMessage, UserGlobalCraftQueueList>.Instance.LoadByCraftQueueId(CraftQueueId);
                    if (userCraftQueue != null && userCraftQueue.queueCrafts != null && userCraftQueue.queueCrafts.Count > 0)
                    {
                        ICraftMessage craftMessage = GameContextModel<CraftDictionaryMessage, CraftList>.Instance.LoadById(userCraftQueue.queueCrafts[0].craftId);
                        if (craftMessage != null)
                        {
                            // Uses the craft's base maturity as the total, which GetProgress
                            // divides by; the result is 0 when nothing is queued or the craft is
                            // missing.
                            return craftMessage.BaseCraft.maturity;
                        }
                    }
                }
                return 0;
            }
        }
    }
}
