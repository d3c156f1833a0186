/*
 * Supplies the display data, item ordering and upgrade handling behind a storage cell. When
 * storage changes, OnStorageChanged rebuilds the item list from the board storage manager. It puts
 * unlocked items first, ordered by stored count, then locked items ordered by minimum level, and
 * then fires StorageChanged. All upgrade queries go to an ItemUpgradeModel built in SetupModel for
 * the current item id. UpgradeStorage passes this model to the cell as both upgrade data source
 * and delegate, so the CanUpgrade, CellItemWillUpgrade and CellItemUpgraded callbacks all act on
 * this one instance, and CellItemUpgraded rebuilds it for the new item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.GlobalCraftQueue;
using Belsavel.Items;

using Belsavel.Game.Items;

using Currency = Belsavel.Currency;

namespace Belsavel.Game
{
    public class AppStorageModel : StorageModel, ICellBoardItemUpgradeDataSource, ICellBoardItemUpgradeDelegate
    {
        /// <summary>
        /// Fired at the end of OnStorageChanged, after the list is rebuilt and sorted, so
        /// subscribers such as the raw goods cell behaviour always see the final order.
        /// </summary>
        public S8Event StorageChanged = new S8Event();
        
        private Dictionary<int, AppItemMessage> _grocerMap = null;
        private Dictionary<ApplianceType, AppItemMessage> _applianceMap = null;

        /// <summary>
        /// Created in SetupModel and replaced there again after each upgrade. Every upgrade
        /// property and method below reads it without a null check, so SetupModel must have run
        /// first.
        /// </summary>
        private ItemUpgradeModel _upgradeModel = null;

        public AppStorageModel(int storageTypeId, ulong cellId, int itemId) : base(storageTypeId, cellId, itemId) { }

        /// <summary>
        /// These four properties forward to the upgrade model, so they describe the upgrade from
        /// the item id last passed to SetupModel.
        /// </summary>
        public override ConstructablePartList PartsForUpgrade { get { return _upgradeModel.PartsForUpgrade; } }
        public override int BuyAllCost { get { return _upgradeModel.BuyAllCost; } }
        public override bool NeedsParts { get { return _upgradeModel.NeedsParts; } }
        public override bool HasUpgrade { get { return _upgradeModel.HasUpgrade; } }

        public override int UpgradeCapacity
        {
            // If there is no upgrade item, UpgradedItem will fail.
            // Instead return a huge number
            get { return HasUpgrade ? _upgradeModel.UpgradedItem.StorageCapacity : 1000000; }
        }

        /// <summary>
        /// Reports whether discarding is allowed, which depends on how full storage is compared
        /// with a configured threshold.
        /// </summary>
        public override bool IsDiscardingEnabled
        {
            get
            {
                float storageCapacity = StorageCapacity;
                // With zero capacity the ratio would be infinite, or NaN for an empty store, so
                // discarding is reported as off instead.
                if (storageCapacity.Equals(0.0f))
                {
                    return false;
                }

                // For example, 90 items in a capacity of 100 gives 0.9. Discarding is enabled when
                // the configured threshold is 0.9 or lower.
                var storagePercentageFull = CurrentStorageCount / storageCapacity;
                return storagePercentageFull >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.MaxStorageCapacityBeforeDiscard;
            }
        }

        protected override void SetupModel(int storageTypeId, ulong cellId, int itemId)
        {
            base.SetupModel(storageTypeId, cellId, itemId);
            // This builds a fresh upgrade model for the given item id. CellItemUpgraded calls
            // SetupModel with the new item id, so the upgrade data moves to the next tier.
            _upgradeModel = new ItemUpgradeModel(itemId);
        }

        public override string GetItemThumbnail(int itemId)
        {
            var item = ItemFactory.LoadById<IAppItem>(itemId);
            return item.CellBoardItem.Thumbnail;
        }
        
        public override string GetItemName(int itemId)
        {
            var item = ItemFactory.LoadById<IAppItem>(itemId);
            return item.Item.Name;
        }

        /// <summary>
        /// If a global craft queue produces the item, this follows the first queue, then the first
        /// entity using that queue, then the first board cell holding that entity. It returns that
        /// cell item's UI image prefab name, or an empty string when any link in that chain is
        /// missing. Items no queue produces get the repair icon if they are parts, and an empty
        /// string otherwise.
        /// </summary>
        public override string GetMoreItemThumbnail(int itemId)
        {
            var gcqList = GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().GlobalCraftQueueIdForProductItemId(itemId);
            if (gcqList.Count > 0)
            {
                var entityList = GameContextModel<EntityDictionaryMessage, AppEntityList>.Instance.GetEntitiesWithQueue(gcqList[0].BaseGlobalCraftQueue.id);
                if (entityList.Count <= 0)
                {
                    return string.Empty;
                }

                var entityId = entityList[0].BaseEntity.entityId;
                var cells = CellBoardItemManager.Instance.GetCellBoardItemsWithEntity(entityId);
                if (cells.IsEmpty())
                {
                    return string.Empty;
                }

                var appItem = ItemFactory.LoadById<IAppItem>(cells.GetFirst().ItemId);
                return appItem.UIImagePrefabName;
            }

            var currentItem = ItemFactory.LoadById<IAppItem>(itemId);
            if (currentItem.IsPart)
            {
                return "icon_repair.png";
            }

            return string.Empty;
        }
        
        /// <summary>
        /// A queue-produced item gets the localized "from" text with the first queue's name. A part
        /// with source info gets the "earn by" text with its localized source. Anything else gets
        /// an empty string.
        /// </summary>
        public override string GetMoreItemName(int itemId)
        {
            var gcqList = GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().GlobalCraftQueueIdForProductItemId(itemId);
            if (gcqList.Count > 0)
            {
                return string.Format(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("ITEM:SOURCE:FROM"), gcqList.GetFirst().BaseGlobalCraftQueue.name);
            }

            var part = ItemFactory.LoadById<IAppItem>(itemId);
            if (part.IsPart && part.SourceInfo != null)
            {
                // Show string for part source
                return string.Format(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("ITEM:SOURCE:EARN_BY"), GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey(part.SourceInfo.sourceStringKey));
            }

            return string.Empty;
        }
        
        /// <summary>
        /// This always returns 0, so every StorageSourceItem built in OnStorageChanged gets a
        /// sourceItemId of 0.
        /// </summary>
        public override int GetMoreItemId(int itemId)
        {
            return 0;
        }

        /// <summary>
        /// Left empty, so item list changes do no work in this model. The rebuild happens in
        /// OnStorageChanged instead.
        /// </summary>
        protected override void OnItemListChanged() { }

        protected override void OnStorageChanged()
        {
            // A new list is assigned rather than cleared, so entries from the previous state are
            // dropped before the items are read back from the storage type.
            _storageItems = new List<StorageSourceItem>();

            var itemIds = BoardStorageManager.Instance.GetItemsFromStorageType(StorageTypeId);
            foreach (var itemId in itemIds)
            {
                StorageSourceItem item = new StorageSourceItem();
                item.itemId = itemId;
                item.sourceItemId = GetMoreItemId(itemId);
                _storageItems.Add(item);
            }

            // Sort the storage items by priority
            var lockedIdx = SortAllOwnedAt(0);
            // SortAllOwnedAt returns the index where the first slot without an unlocked item sits.
            // The locked pass starts there, so it never reorders the unlocked prefix.
            SortAllLockedItemsAt(lockedIdx);

            StorageChanged.Invoke();
        }

        /// <summary>
        /// This is a selection-style pass over locked items, where each slot takes the locked item
        /// with the highest MinLevel. Tracing MinLevels [5, 12, 8]: slot 0 swaps in 12, giving [12,
        /// 5, 8]; slot 1 swaps in 8, giving [12, 8, 5]; slot 2 finds nothing later and the loop
        /// ends at 3.
        /// </summary>
        private int SortAllLockedItemsAt(int startIndex)
        {
            for (; startIndex < _storageItems.Count; startIndex++)
            {
                // Locked items - unlocked criteria always comes first...
                // ...then min level.
                var swapped = false;
                // maxItem tracks whatever currently sits at startIndex. After each swap it becomes
                // the newly placed item, and later candidates are compared against it.
                var maxItem = ItemFactory.LoadById<IAppItem>(_storageItems[startIndex].itemId);
                for (int i = startIndex + 1; i < _storageItems.Count; i++)
                {
                    var item = ItemFactory.LoadById<IAppItem>(_storageItems[i].itemId);

                    // Skip the unlocked
                    if (item.IsUnlocked)
                    {
                        continue;
                    }

                    // Unlocked criteria comes first
                    if (maxItem.IsUnlocked && !item.IsUnlocked)
                    {
                        _storageItems.Swap(startIndex, i);
                        maxItem = item;
                        swapped = true;
                    }
                    else if (maxItem.CellBoardItem.MinLevel < item.CellBoardItem.MinLevel)
                    {
                        _storageItems.Swap(startIndex, i);
                        maxItem = item;
                        swapped = true;
                    }
                }

                // The pass ends at the first slot no locked item could fill and returns its index.
                if (!swapped && maxItem.IsUnlocked)
                {
                    return startIndex;
                }
            }

            return startIndex;
        }

        /// <summary>
        /// Selection-style pass over unlocked items: each slot takes the unlocked item with the
        /// greatest stored count. It returns the first index left without an unlocked item, which
        /// is where the locked pass begins.
        /// </summary>
        private int SortAllOwnedAt(int startIndex)
        {
            for (; startIndex < _storageItems.Count; startIndex++)
            {
                // Unlocked items - Unlocked criteria always comes first...
                // ...then number in storage.
                var swapped = false;
                // maxItem follows the item occupying startIndex. After a swap, the displaced item
                // moves to index i, which the scan has already passed.
                var maxItem = ItemFactory.LoadById<IAppItem>(_storageItems[startIndex].itemId);
                for (int i = startIndex + 1; i < _storageItems.Count; i++)
                {
                    var item = ItemFactory.LoadById<IAppItem>(_storageItems[i].itemId);

                    // Skip the locked
                    if (!item.IsUnlocked)
                    {
                        continue;
                    }

                    // A locked occupant is replaced by the first unlocked item found, whatever its
                    // count. Later unlocked items then compete by count in the else branch.
                    if (!maxItem.IsUnlocked && item.IsUnlocked)
                    {
                        _storageItems.Swap(startIndex, i);
                        maxItem = item;
                        swapped = true;
                    }
                    else
                    {
                        // Next up - Greatest count
                        var numInStorage = GetNumberInStorage(maxItem.ItemId);
                        var numInOtherStorage = GetNumberInStorage(item.ItemId);
                        // For example, if the slot holds an item with 3 stored and later items
                        // hold 7 and 5, the slot ends with the 7-count item. Equal counts never
                        // swap, because the comparison is strict.
                        if (numInStorage < numInOtherStorage)
                        {
                            _storageItems.Swap(startIndex, i);
                            maxItem = item;
                            swapped = true;
                        }
                    }
                }

                // The pass stops at the first slot no unlocked item could fill; the returned index
                // marks where the locked items start.
                if (!swapped && !maxItem.IsUnlocked)
                {
                    return startIndex;
                }
            }

            return startIndex;
        }

        #region ICellBoardItemUpgradeDataSource

        /// <summary>
        /// Upgrading is allowed only when the upgrade is unlocked, no parts are missing and a next
        /// item exists. The answer comes from the upgrade model alone.
        /// </summary>
        public bool CanUpgrade(Cell cell)
        {
            if (!_upgradeModel.IsUpgradeUnlocked)
            {
                return false;
            }
            if (_upgradeModel.NeedsParts)
            {
                return false;
            }
            if (!_upgradeModel.HasUpgrade)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This reads UpgradedItem, which only exists when HasUpgrade is true. The result depends
        /// only on the upgrade model, so the cell argument may be null, as
        /// RawGoodsStorageCellBehaviour.LevelRequirement passes it.
        /// </summary>
        public int UpgradedItemId(Cell cell)
        {
            return _upgradeModel.UpgradedItem.ItemId;
        }

        /// <summary>
        /// Parts are spent before the change event is queued. The event carries this cell's id and
        /// the target item id taken from the upgrade model at that moment.
        /// </summary>
        public void CellItemWillUpgrade(Cell cell)
        {
            // Deduct the resources
            _upgradeModel.UseAllParts();

            // Grant the item queue event
            var itemQueueEvent = new Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage(cell.CellId, UpgradedItemId(cell));
            Singleton<Belsavel.Core.ChangeEvents.ChangeEventController>.Instance.AddChangeEvent(itemQueueEvent);
        }

        public void CellItemUpgraded(Cell cell)
        {
            // By now the cell already holds the upgraded item. Its id and subcategory reconfigure
            // this model, and the subcategory serves as the storage type id.
            int newItemId = cell.item.ItemId;
            // Reconfigure this model in place
            SetupModel(cell.item.ItemInfo.SubCategory, cell.CellId, newItemId);

            var item = ItemFactory.LoadById<IAppItem>(newItemId);
            // The two checks are independent, so an item that is both kinds updates both stored
            // ids.
            if (item.IsBaseGoodsStorage)
            {
                Core.GameContextModel<UserStat.SharedUserStatDictionaryMessage, AppUserStats>.Instance.UpdateBaseGoodsStorageItemId(newItemId);
            }

            if (item.IsMaterialStorage)
            {
                Core.GameContextModel<UserStat.SharedUserStatDictionaryMessage, AppUserStats>.Instance.UpdateMaterialStorageItemId(newItemId);
            }

            HandleOnStorageUpdated();
        }

        public override bool BuyAllParts()
        {
            // Storage is refreshed only when the purchase succeeds. A failed purchase returns
            // false and leaves the model untouched.
            if (_upgradeModel.BuyAllParts())
            {
                HandleOnStorageUpdated();
                return true;
            }

            return false;
        }

        public override bool UpgradeStorage()
        {
            // This looks up the cell by the id given at setup and passes this model as both data
            // source and delegate. It returns whatever the cell's Upgrade returns.
            var cell = CellRegistry.Instance.GetCellById(_cellId);
            return cell.Upgrade(this, this);
        }

        #endregion
    }
}
