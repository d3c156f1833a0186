/*
 * Holds per-cell data for a raw-goods producer and answers questions about its craft queues. It
 * finds them through the cell's item definition, the item's entities and each entity's global
 * craft queue. A queue counts as usable only when the player's city hall level meets that queue's
 * requirement. The package craft list comes from the first entity's queue and is fixed at
 * construction. Unlocking picks the first level-eligible locked queue in entity order and hands it
 * to the global craft queue manager.
 */
using System.Collections.Generic;

using UnityEngine;

using Belsavel.CellBoard;
using Belsavel.Crafting;
using Belsavel.GlobalCraftQueue;
using Belsavel.Items;
using Belsavel.Core;

namespace Belsavel.Game
{
    public class RawGoodsProducerCellModel
    {
        private int _itemId;
        private int _entityId;
        /// <summary>
        /// GlobalCraftQueueIds clears and refills this one list on every call, so a list returned
        /// earlier changes too.
        /// </summary>
        private List<int> _cachedGlobalCraftQueueIds = new List<int>();
        public ICraftIdListDatasource CachedCraftIdList { get; set; }
        public RawGoodsProducerCellModel(ulong cellId)
        {
            // Only the item id is kept from the cell; each later entity lookup reloads the item
            // definition.
            ICellMessage cell = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellById(cellId);
            _itemId = cell.BaseCell.itemId;
            EntityMessage[] entities = EntityMessages();
            // The item must have at least one entity, and the first one's queue supplies the craft
            // id list.
            _entityId = entities[0].entityId;
            AppEntityMessage entityMessage = GameContextModel<EntityDictionaryMessage, AppEntityList>.Instance.LoadById(_entityId);
            AppGlobalCraftQueueMessage queue = GameContextModel<GlobalCraftQueueDictionaryMessage, AppGlobalCraftQueueList>.Instance.LoadById(entityMessage.globalCraftQueueId);
            CachedCraftIdList = new AppGlobalCraftQueue(queue);
        }

        public EntityMessage[] EntityMessages()
        {
            ICellBoardItem lowLevelItem = ItemFactory.LoadById<ICellBoardItem>(_itemId);
            return lowLevelItem.Entities;
        }

        public List<int> GlobalCraftQueueIds()
        {
            EntityMessage[] entities = EntityMessages();
            _cachedGlobalCraftQueueIds.Clear();
            for (int i=0; i<entities.Length; ++i)
            {
                int entityId = entities[i].entityId;
                AppEntityMessage entityMessage = GameContextModel<EntityDictionaryMessage, AppEntityList>.Instance.LoadById(entityId);
                // Queue ids keep the order of the item's entity array.
                _cachedGlobalCraftQueueIds.Add(entityMessage.globalCraftQueueId);
            }
            return _cachedGlobalCraftQueueIds;
        }

        public int GlobalCraftQueueUnlockCityHallLevel(int globalCraftQueueId)
        {
            AppGlobalCraftQueueMessage globalCraftQueueMessage = GameContextModel<GlobalCraftQueueDictionaryMessage, AppGlobalCraftQueueList>.Instance.LoadById(globalCraftQueueId);
            return globalCraftQueueMessage.requiredCityHallLevel;
        }

        public bool GlobalCraftQueueMeetsLevelRequirement(int globalCraftQueueId)
        {
            // The comparison is inclusive: a required level of 5 is met at city hall level 5.
            return AppUserInfo.Instance.CityHallLevel >= GlobalCraftQueueUnlockCityHallLevel(globalCraftQueueId);
        }

        public bool HasEmptyGlobalCraftQueue()
        {
            List<int> queueIds = GlobalCraftQueueIds();
            for (int i=0; i<queueIds.Count; ++i)
            {
                int id = queueIds[i];
                // A queue counts as having room when its level requirement is met and the manager
                // reports it not full.
                if (GlobalCraftQueueMeetsLevelRequirement(id) && !GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().IsGlobalCraftQueueFull(id))
                {
                    return true;
                }
            }
            return false;
        }

        public int UnlockableGlobalCraftQueueId()
        {
            List<int> queueIds = GlobalCraftQueueIds();
            // A result of -1 means no queue can be unlocked, which HasUnlockableGlobalCraftQueueId
            // tests with >= 0.
            int unlockableQueueId = -1;
            for (int i=0; i<queueIds.Count; ++i)
            {
                int id = queueIds[i];
                //cannot unlock if the required city hall level is not meet
                if (GlobalCraftQueueMeetsLevelRequirement(id) && GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().IsGlobalCraftQueueLocked(id))
                {
                    unlockableQueueId = id;
                    // Stops at the first match, so queues [7, 8] that are both locked and eligible
                    // yield 7.
                    break;
                }
            }
            return unlockableQueueId;
        }

        public bool HasUnlockableGlobalCraftQueueId()
        {
            return UnlockableGlobalCraftQueueId() >= 0;
        }

        public void UnlockNextGlobalCraftQueue()
        {
            if (!HasUnlockableGlobalCraftQueueId())
            {
                return;
            }
            // The id is looked up again rather than reused, and the guard above ensures a
            // non-negative one exists.
            int unlockableQueueId = UnlockableGlobalCraftQueueId();
            GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().UnlockNextSlot(unlockableQueueId);
        }

        public List<int> PackageCraftIdList()
        {
            return CachedCraftIdList.CraftIdList();
        }

        public int PackageUnlockCityHallLevel(int craftId)
        {
            AppCraftMessage craftMessage = GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.LoadById(craftId);
            return craftMessage.requiredCityHallLevel;
        }

        public bool IsPackageAvailable(int craftId)
        {
            AppCraftMessage craftMessage = GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.LoadById(craftId);
            // Availability comes from the craft message's own IsUnlocked check.
            return craftMessage.IsUnlocked();
        }
    }
}
