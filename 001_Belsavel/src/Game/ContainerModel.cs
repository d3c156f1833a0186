/*
 * Holds the slot state of one board container cell and applies slot changes to it. The constructor
 * finds the cell by id and loads the item behind each slot id. Add, remove and unlock each change
 * both the local item list and the cell message. Each also raises an event and queues a change
 * event on ChangeEventController. Slot unlocks are paid for in parts, and those parts can be
 * bought with coins first. The price is picked by premium status, container type and the cell's
 * pricing schedule key.
 */
namespace Belsavel.Game
{
    using System;
    using System.Collections.Generic;
    using Belsavel.CellBoard;
    using Belsavel.Core;
    using Belsavel.Core.ChangeEvents;
    using Belsavel.Currency;
    using Belsavel.Game.ChangeEvents;
    using Belsavel.Game.Items;
    using Belsavel.Items;

    public class ContainerModel
    {
        /// <summary>
        /// Loaded items in slot order, kept next to the cell message's list of item ids.
        /// </summary>
        private List<IAppItem> _itemsInSlots;
        /// <summary>
        /// Built on first use by GetPartsForNextSlotUnlock and then returned on every later call
        /// for this instance.
        /// </summary>
        private ConstructablePartList _cachedPartListForNextSlotUnlock;

        public delegate void ContainerItemAddedToSlotCallback(AppCellMessage addedAppCellMessage, AppCellMessage sender);
        public delegate void ContainerItemRemovedFromSlotCallback(IAppItem appItem, AppCellMessage sender);
        /// <summary>
        /// Static, so each listener hears slot changes from every container; the empty delegate
        /// initializers mean raising them needs no null check.
        /// </summary>
        public static event ContainerItemAddedToSlotCallback OnContainerItemAddedToSlot = delegate { };
        public static event ContainerItemRemovedFromSlotCallback OnContainerItemRemovedFromSlot = delegate { };
        public event Action OnContainerSlotUnlocked = delegate { };

        /// <summary>
        /// If no cell has this id, AppCellMessage and AppItem stay null and the slot list stays
        /// empty.
        /// </summary>
        public ContainerModel(ulong cellId)
        {
            _itemsInSlots = new List<IAppItem>();

            ICellMessage message = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellById(cellId);
            if (message != null)
            {
                AppCellMessage = (AppCellMessage)message;
                AppItem = AppCellMessage.GetAppItem();

                if (AppCellMessage.itemsInSlots != null)
                {
                    for (int i = 0; i < AppCellMessage.itemsInSlots.Count; ++i)
                    {
                        int itemId = AppCellMessage.itemsInSlots[i];
                        IAppItem appItem = ItemFactory.LoadById<IAppItem>(itemId);
                        // Ids whose item is not valid are skipped, so the local list can be
                        // shorter than the message's id list.
                        if (appItem.IsValid())
                        {
                            _itemsInSlots.Add(appItem);
                        }
                    }
                }
            }
        }

        public AppCellMessage AppCellMessage { get; private set; }

        public IAppItem AppItem { get; private set; }

        public bool IsPremiumContainer
        {
            get
            {
                return this.AppItem.IsPremiumItem;
            }
        }

        public int TotalContainerSlots
        {
            get
            {
                return this.AppItem.TotalContainerSlots;
            }
        }

        public int UnlockedSlotCount
        {
            get
            {
                return this.AppCellMessage.unlockedSlotCount;
            }

            protected set
            {
                // The count can only grow and never past the total. With 2 of 4 unlocked, setting
                // 3 works, while setting 2 or 5 is ignored.
                if (this.AppCellMessage.unlockedSlotCount < value && value <= this.TotalContainerSlots)
                {
                    this.AppCellMessage.unlockedSlotCount = value;
                }
            }
        }

        public int BasePopulation
        {
            get
            {
                return this.AppItem.Population;
            }
        }

        public int TotalPopulation
        {
            get
            {
                return this.AppCellMessage.GetPopulation();
            }
        }

        public int TotalMasteryStars
        {
            get
            {
                return (int)this.AppCellMessage.GetMasteryLevel();
            }
        }

        public int ContainerRevenueAmount
        {
            get
            {
                return AppItem.ContainerRevenueAmount;
            }
        }

        public IEnumerator<IAppItem> GetItemsInSlots()
        {
            return _itemsInSlots.GetEnumerator();
        }

        public int GetItemCount()
        {
            return _itemsInSlots.Count;
        }

        public IAppItem GetItemAtIndex(int index)
        {
            // Indexes at or past the count return null instead of throwing.
            if (index >= this.GetItemCount())
            {
                return null;
            }

            return _itemsInSlots[index];
        }

        public ConstructablePartList GetPartsForNextSlotUnlock()
        {
            // The first call turns the price for the next slot into a part list.
            if (_cachedPartListForNextSlotUnlock == null)
            {
                List<ItemQuantity> parts = GetItemsForNextSlotUnlock();
                _cachedPartListForNextSlotUnlock = new ConstructablePartList(parts);
            }

            return _cachedPartListForNextSlotUnlock;
        }

        public bool BuyAllItemsForNextSlotUnlock()
        {
            ConstructablePartList parts = GetPartsForNextSlotUnlock();
            if (parts == null)
            {
                return false;
            }

            // Coins must cover the whole buy-all cost before anything is recorded, spent or
            // granted.
            int cost = parts.BuyAllCost;
            if (!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(cost, CurrencyType.COIN))
            {
                return false;
            }

            // The change event is queued before the coins are spent and the parts granted.
            BuyAllItemsChangeEventMessage chg = parts.CreateBuyAllItemsChangeEventMessage(AppBuyAllItemsChangeEventSource.CONTAINER_SLOT, 0);
            chg.targetItemId = this.AppItem.ItemId;
            Singleton<ChangeEventController>.Instance.AddChangeEvent(chg);

            LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(cost, CurrencyType.COIN);

            parts.GrantAll();

            return true;
        }

        public bool CanUnlockNextSlot()
        {
            // False when every slot is already unlocked, or when any required part is still
            // missing.
            if (!this.HasSlotUnlockAvailable())
            {
                return false;
            }

            ConstructablePartList parts = this.GetPartsForNextSlotUnlock();
            if (parts.NeedsParts)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unlocks the next locked slot for the container
        /// Can return false if the next locked slot wasn't successful
        /// </summary>
        public bool UnlockNextSlot()
        {
            if (!this.CanUnlockNextSlot())
            {
                return false;
            }

            ConstructablePartList parts = this.GetPartsForNextSlotUnlock();
            // Parts are consumed before the slot count changes, so a failed spend leaves the
            // container as it was.
            if (!parts.SpendAll())
            {
                return false;
            }

            // Goes through the guarded setter, so the count rises by one only while it is still
            // below TotalContainerSlots.
            this.UnlockedSlotCount += 1;
            this.OnContainerSlotUnlocked();

            ContainerUnlockSlotChangeEventMessage chg
                = new ContainerUnlockSlotChangeEventMessage(this.AppCellMessage.BaseCell.cellId);
            Singleton<ChangeEventController>.Instance.AddChangeEvent(chg);
            
            return true;
        }

        public bool CanAddCellItemToSlot(AppCell appCell)
        {
            // Needs at least one unlocked slot that is still empty; with 3 unlocked and 3 filled,
            // 3 - 3 = 0 and the add is refused.
            if (this.UnlockedSlotCount - _itemsInSlots.Count < 1)
            {
                return false;
            }

            IAppItem appItem = ItemFactory.LoadById<IAppItem>(appCell.ItemId);
            if (!appItem.IsValid())
            {
                return false;
            }

            // Accepted only for a house in a house container or a business in a business
            // container; any other pairing falls through to false.
            if (!appItem.IsHouse || !this.AppItem.IsHouseContainer)
            {
                if (!appItem.IsBusiness || !this.AppItem.IsBusinessContainer)
                {
                    return false;
                }
            }

            return true;
        }

        public bool AddCellItemToSlot(AppCell appCell)
        {
            if (!this.CanAddCellItemToSlot(appCell))
            {
                return false;
            }

            IAppItem appItem = ItemFactory.LoadById<IAppItem>(appCell.ItemId);

            _itemsInSlots.Add(appItem);

            // Cells saved before any slot was filled have no id list yet, so it is created here.
            if (AppCellMessage.itemsInSlots == null)
            {
                AppCellMessage.itemsInSlots = new List<int>();
            }
            this.AppCellMessage.itemsInSlots.Add(appItem.ItemId);

            // Listeners get the cell's info before the cell is taken off the board.
            OnContainerItemAddedToSlot(appCell.AppCellInfo, this.AppCellMessage);
            BoardManager.Instance.RemoveCell(appCell);

            ContainerAddCellToSlotChangeEventMessage chg
                = new ContainerAddCellToSlotChangeEventMessage(this.AppCellMessage.BaseCell.cellId, appCell.CellId);
            Singleton<ChangeEventController>.Instance.AddChangeEvent(chg);

            return true;
        }

        public bool CanRemoveItemFromSlots(int itemId)
        {
            IAppItem appItem = ItemFactory.LoadById<IAppItem>(itemId);
            // Matches by whatever equality IAppItem provides against a freshly loaded instance.
            if (!_itemsInSlots.Contains(appItem))
            {
                return false;
            }

            return true;
        }

        public bool RemoveItemFromSlots(int itemId)
        {
            if (!this.CanRemoveItemFromSlots(itemId))
            {
                return false;
            }

            IAppItem appItem = ItemFactory.LoadById<IAppItem>(itemId);

            // List.Remove drops only the first match, so with duplicate ids one copy is removed
            // from each list.
            _itemsInSlots.Remove(appItem);
            this.AppCellMessage.itemsInSlots.Remove(itemId);

            OnContainerItemRemovedFromSlot(appItem, this.AppCellMessage);

            // The removed item goes back to board storage as a single unit.
            BoardStorageManager.Instance.StoreBoardItem(itemId, 1, false, false);

            ContainerRemoveItemFromSlotsChangeEventMessage chg
                = new ContainerRemoveItemFromSlotsChangeEventMessage(this.AppCellMessage.BaseCell.cellId, itemId);
            Singleton<ChangeEventController>.Instance.AddChangeEvent(chg);

            return true;
        }

        private int GetKeyForSlotPricingSchedule()
        {
            return this.AppCellMessage.keyForSlotPricingSchedule;
        }

        /// <summary>
        /// Does this container have any slots available to be unlocked/purchased?
        /// </summary>
        private bool HasSlotUnlockAvailable()
        {
            if (this.TotalContainerSlots <= this.UnlockedSlotCount)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns an empty list when no slot is left to unlock, or when the item is neither a
        /// house nor a business container.
        /// </summary>
        private List<ItemQuantity> GetItemsForNextSlotUnlock()
        {
            if (!this.HasSlotUnlockAvailable())
            {
                return new List<ItemQuantity>();
            }

            List<ItemQuantity> parts = null;
            // Premium containers use their own schedules. Each schedule is looked up with the
            // cell's keyForSlotPricingSchedule.
            if (this.IsPremiumContainer)
            {
                if (AppItem.IsHouseContainer)
                {
                    parts
                        = GameContextModel<AppConstantsMessage, AppConstants>.Instance.GetItemsToUnlockNextPremiumHousingContainerSlot(this.GetKeyForSlotPricingSchedule());
                }
                else if (AppItem.IsBusinessContainer)
                {
                    parts
                        = GameContextModel<AppConstantsMessage, AppConstants>.Instance.GetItemsToUnlockNextPremiumBusinessContainerSlot(this.GetKeyForSlotPricingSchedule());
                }
                else
                {
                    parts = new List<ItemQuantity>();
                }
            }
            else if (AppItem.IsHouseContainer)
            {
                parts 
                    = GameContextModel<AppConstantsMessage, AppConstants>.Instance.GetItemsToUnlockNextHousingContainerSlot(this.GetKeyForSlotPricingSchedule());
            }
            else if (AppItem.IsBusinessContainer)
            {
                parts
                    = GameContextModel<AppConstantsMessage, AppConstants>.Instance.GetItemsToUnlockNextBusinessContainerSlot(this.GetKeyForSlotPricingSchedule());
            }
            else
            {
                parts = new List<ItemQuantity>();
            }

            return parts;
        }
    }
}
