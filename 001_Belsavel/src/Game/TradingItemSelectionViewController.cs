/*
 * Lets the player pick a stored item to sell and set its price, quantity and promotion, then
 * reports the choice through the callback given at construction. The constructor captures the
 * sellable storage items in a sorted list. Present queues ShowView, which reuses or creates the
 * dialog. Once the dialog begins showing, OnViewShowBegin builds the item grid controller, which
 * reads item ids, counts, thumbnails and badges from this class by index. SelectItem loads the
 * chosen item and reconfigures the dialog, whose price panel then reads the price and quantity
 * properties here. SaleConfirmed fires the callback, sometimes only after an upsell, and Dismiss
 * hides the dialog, after which OnViewDismiss undoes what ShowView set up.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.Game.Trade;
using Belsavel.Game.WorldEvent;
using Belsavel.Items;
using Belsavel.Quests;
using Belsavel.UI;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Currency;

namespace Belsavel.Game {
    
    public class TradingItemSelectionViewController : 
        ITradingItemPriceSelectionViewDataSource, 
        ITradingItemPriceSelectionViewDelegate, 
        ITradingItemSelectionCollectionViewControllerDelegate, 
        ITradingItemSelectionCollectionViewControllerDataProvider, 
        ITradingItemSelectionViewDelegate, 
        IViewEventSubscriber, 
        IViewShowBeginSubscriber, 
        IViewDismissSubscriber {
        
        /// <summary>
        /// Receives the selected item id together with the price, quantity and promotion flag
        /// passed to SaleConfirmed.
        /// </summary>
        public delegate void ItemSelectedCallback(int itemId, int price, int quantity, bool isPromoted);

        private TradingItemSelectionView _view;
        private AppStorageCellBehaviour _storageBehaviour;
        private TradingItemSelectionCollectionViewController _collectionViewController;
        /// <summary>
        /// Starts as the null item, so IsItemSelected is false and PriceMax returns 2 until
        /// SelectItem runs.
        /// </summary>
        private IAppItem _selectedItem = NullAppItem.Instance;
        private ItemSelectedCallback _itemSelectedCallback;
        private PartItemTooltipViewController _storageTooltipViewController;
        /// <summary>
        /// Maps sellable stored item ids to their counts. As a SortedList it is ordered by
        /// ascending item id, and every index-based accessor here reads that order, so index 0 is
        /// the lowest sellable id.
        /// </summary>
        private SortedList<int, int> _storageItemIdsToCounts;

        public TradingItemSelectionViewController(ItemSelectedCallback itemSelectedCallback) {
            this._itemSelectedCallback = itemSelectedCallback;
            this._storageBehaviour = AppStorageCellBehaviour.GetDefaultCellBehaviour();
            this.SetupFilteredStorageItems();
        }

        public static void Present(TradingItemSelectionViewController controller, ViewPresentation type) {
            // ViewPresentationManager calls ShowView later. OnViewDismiss removes a new delegate
            // built for the same method on this instance, and that delegate compares equal to this
            // one because delegate equality checks the target and the method.
            ViewPresentationManager.Instance.Push(new System.Action(controller.ShowView), type);
        }

        public void ShowView() {
            ViewManager mainViewManager = ViewManagerRegistry.MainViewManager;
            // Everything in the callback runs once the dialog exists. _view must be set before
            // Refresh and before Show, because OnViewShowBegin reads
            // _view.TradingItemSelectionCollectionView.
            mainViewManager.ReuseOrCreate<ReusableDialog>("SellItemSelectionDialog", new ViewManagerExtensions.PostViewCreationCallback<ReusableDialog>((reusableDialog) => {
                // Pushed here and removed in OnViewDismiss, so the currency HUD state is on while
                // the dialog is up.
                HUDStack.Instance.Push<HUDStack.State>(HUDStack.State.Currency);
                this._view = reusableDialog.GetComponent<TradingItemSelectionView>();
                this.Refresh();
                reusableDialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                reusableDialog.SubscribeToViewEvents(this);
                reusableDialog.Show();
            }));
        }

        private void Refresh() {
            // Does nothing before the dialog has been created or after Dismiss has cleared _view.
            if (this._view != null) {
                TradingItemSelectionViewConfig config = new TradingItemSelectionViewConfig() {
                    Delegate = this,
                    ItemPriceDataSource = this,
                    ItemPriceDelegate = this,
                    CurrentStorageUsage = this._storageBehaviour.CurrentStorageCount,
                    StorageCapactiy = this._storageBehaviour.GetCapacity()
                };
                this._view.Configure(config);
            }
        }

        /// <summary>
        /// Only the constructor calls this, so the grid lists storage as it was at construction. An
        /// item is kept only if its category key is in the sellable list and, when a blacklist
        /// exists, its id is not on it. For example, storage {5:3, 9:1} with item 9 blacklisted
        /// gives {5:3}.
        /// </summary>
        private void SetupFilteredStorageItems() {
            SortedList<int, int> itemIdsToCounts = this._storageBehaviour.GetItemIdsToCounts();
            this._storageItemIdsToCounts = new SortedList<int, int>();
            for (int i = 0; i < itemIdsToCounts.Count; i++) {
                int itemId = itemIdsToCounts.Keys[i];
                IAppItem item = ItemFactory.LoadById<IAppItem>(itemId);
                string key = item.AppCategoryId.Key;
                if (!GameContextModel<AppConstantsMessage, AppConstants>.Instance.TradingPostSellableItemCategoryKeys.Contains(key)) {
                    continue;
                }
                // A null blacklist is treated as empty.
                if (GameContextModel<AppConstantsMessage, AppConstants>.Instance.SocialTradingBlacklistedItemIds != null && GameContextModel<AppConstantsMessage, AppConstants>.Instance.SocialTradingBlacklistedItemIds.Contains(itemId)) {
                    continue;
                }
                // Keys[i] and Values[i] come from the same index of the source list, so each kept
                // id keeps its own count.
                this._storageItemIdsToCounts.Add(itemId, itemIdsToCounts.Values[i]);
            }
        }

        public void OnViewShowBegin(GameObject view) {
            // A new grid controller is built on each show. OnViewDismiss calls Cleanup on it, so
            // it relies on this having run first.
            this._collectionViewController = new TradingItemSelectionCollectionViewController(this._view.TradingItemSelectionCollectionView, this, this);
            TradingItemSelectionCollectionViewController.Present(this._collectionViewController);
        }

        public void OnViewDismiss(GameObject view) {
            this._collectionViewController.Cleanup();
            HUDStack.Instance.Remove<HUDStack.State>(HUDStack.State.Currency);
            // Removes the entry that Present pushed for ShowView.
            ViewPresentationManager.Instance.Remove(new System.Action(this.ShowView));
            view.GetComponent<ReusableDialog>().UnsubscribeToViewEvents(this);
        }

        public void Dismiss() {
            if (this._view != null) {
                this._view.gameObject.GetComponent<ReusableDialog>().Hide();
                // Clearing _view turns later Refresh and Dismiss calls into no-ops until ShowView
                // runs again.
                this._view = null;
            }
        }

        /// <summary>
        /// index must be in 0..GetSelectableItemsCount()-1. SortedList throws
        /// ArgumentOutOfRangeException for any other value.
        /// </summary>
        public int GetItemId(int index) {
            return this._storageItemIdsToCounts.Keys[index];
        }

        public int GetAmount(int index) {
            return this._storageItemIdsToCounts.Values[index];
        }

        public string GetThumbnail(int index) {
            int itemId = this.GetItemId(index);
            return this._storageBehaviour.GetItemThumbnail(itemId);
        }

        public int GetSelectableItemsCount() {
            return this._storageItemIdsToCounts.Count;
        }
        
        public string WorldEventBadgeImageName
        {
            get
            {
                IAppWorldEventManager worldEventManager = AppWorldEventManagerFactory.GetAppWorldEventManager();
                if (!worldEventManager.CanCollectDoobers)
                {
                    // An empty name is returned whenever CanCollectDoobers is false.
                    return string.Empty;
                }
                return worldEventManager.BadgeImageName;
            }
        }
        
        private bool ShouldShowQuestBadge(int index)
        {            
            int itemId = this.GetItemId(index);
            // True when at least one active item-gain quest task needs this item as a product.
            int count = QuestTaskRegistryCraftExtensions.GetActiveCraftTasksRequiringProductItemId(QuestTaskRegistry.Instance, new[] { QuestTaskType.QuestTaskItemGain }, itemId).Count;
            return count > 0;
        }

        private bool ShouldShowTimedOrderBadge(int index)
        {   
            int itemId = this.GetItemId(index);
            // Uses the same lookup as ShouldShowOrderBadge under a different tracker key, so one
            // item can match both.
            return RequiredItemsTrackerManager.IsRequiredForKey(itemId, "TimedOrderSystem");
        }

        private bool ShouldShowOrderBadge(int index)
        {   
            int itemId = this.GetItemId(index);
            return RequiredItemsTrackerManager.IsRequiredForKey(itemId, "Businesses");
        }

        private bool ShouldShowWorldEventBadge(int index)
        {
            int itemId = this.GetItemId(index);
            IAppWorldEventManager worldEventManager = AppWorldEventManagerFactory.GetAppWorldEventManager();
            if (worldEventManager == null)
            {
                return false;
            }
            // Asks whether the item is needed for world event loot under the crafting feature key.
            return worldEventManager.IsRequiredForWorldEventLoot(GameContextModel<AppConstantsMessage, AppConstants>.Instance.CraftingFeatureKey, itemId, true);
        }
        
        public HashSet<StorageCollectionItemView.BadgeType> GetBadgeTypes(int index)
        {
            // The world event and timed order badges are always checked. The order and quest
            // badges are added only while fewer than two badges are set, so at most two are
            // returned. For an item needed by a timed order, a business and a quest, the result is
            // {TimedOrder, Order}, and the quest lookup is not run at all.
            HashSet<StorageCollectionItemView.BadgeType> badges = new HashSet<StorageCollectionItemView.BadgeType>();
            if(this.ShouldShowWorldEventBadge(index))
            {
                badges.Add(StorageCollectionItemView.BadgeType.WorldEvent);
            }
            if(this.ShouldShowTimedOrderBadge(index))
            {
                badges.Add(StorageCollectionItemView.BadgeType.TimedOrder);
            }
            if(badges.Count < 2 && this.ShouldShowOrderBadge(index))
            {
                badges.Add(StorageCollectionItemView.BadgeType.Order);
            }
            if(badges.Count < 2 && this.ShouldShowQuestBadge(index))
            {
                badges.Add(StorageCollectionItemView.BadgeType.Quest);
            }
            return badges;
        }

        public bool IsItemSelected {
            get {
                return this._selectedItem.IsValid();
            }
        }

        public string ItemImage {
            get {
                return this._selectedItem.CellBoardItem.Thumbnail;
            }
        }

        public string ItemName {
            get {
                return this._selectedItem.Item.Name;
            }
        }

        public int PriceMin {
            get {
                // A minimum of 0 or less from TradingManager is raised to 1, so PriceMin is at
                // least 1.
                return Mathf.Max(TradingManager.GetMinPriceForItemId(this._selectedItem.ItemId), 1);
            }
        }

        public int DefaultPrice {
            get {
                // This is the item's own selling price; it is not clamped to PriceMin..PriceMax
                // here.
                return this._selectedItem.CellBoardItem.SellingPrice;
            }
        }

        public int PriceMax {
            get {
                // With no valid item, 2 is returned instead of asking TradingManager for the
                // maximum of an invalid id.
                return !this._selectedItem.IsValid() ? 2 : TradingManager.GetMaxPriceForItemId(this._selectedItem.ItemId);
            }
        }

        public int QuantityMin {
            get {
                return 1;
            }
        }

        public int QuantityMax {
            get {
                // This is the live storage count from BoardStorageManager, which can differ from
                // the count captured in _storageItemIdsToCounts.
                return BoardStorageManager.Instance.GetNumberInStorage(this._selectedItem.ItemId);
            }
        }

        public bool FreePromotionAvailable {
            get {
                // The promotion is free once the time left until the next free advertise is zero
                // or negative.
                return TradingManager.TimeRemainingUntilNextFreeAdvertise(0L) <= 0L;
            }
        }

        public long TimeUntilFreePromotion {
            get {
                return TradingManager.TimeRemainingUntilNextFreeAdvertise(0L);
            }
        }

        public int PromotionFavorCost {
            get {
                return GameContextModel<AppConstantsMessage, AppConstants>.Instance.SideShopAdvertisingFavorCost;
            }
        }

        public void SaleConfirmed(int price, int quantity, bool isPromoted) {
            // With no callback, nothing is reported and the dialog is simply dismissed at the end.
            if (this._itemSelectedCallback != null && this._selectedItem != null) {
                int advertisingCost = GameContextModel<AppConstantsMessage, AppConstants>.Instance.SideShopAdvertisingFavorCost;
                // Only a paid promotion the player cannot afford in Cash goes to the upsell. A
                // free promotion, or one the player can afford, goes straight to the callback
                // below.
                if (isPromoted && 
                    !this.FreePromotionAvailable && 
                    !LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(advertisingCost, Belsavel.Currency.CurrencyType.Cash)) {
                    // The sale report moves into the callback handed to the upsell, which reports
                    // the sale and then dismisses. Returning here keeps the dialog open in the
                    // meantime, and if that callback never runs, the sale is not reported.
                    AppUpsellManager.Instance.DisplayGemUpsell(advertisingCost, null, () => {
                        if (this._itemSelectedCallback != null) {
                            this._itemSelectedCallback(this._selectedItem.ItemId, price, quantity, isPromoted);
                            this.Dismiss();
                        }
                    });
                    return;
                }
                if (this._itemSelectedCallback != null) {
                    this._itemSelectedCallback(this._selectedItem.ItemId, price, quantity, isPromoted);
                }
            }
            this.Dismiss();
        }

        public void SelectItem(int index) {
            int itemId = this.GetItemId(index);
            // Refresh sends the config again, so the price panel re-reads the properties of the
            // now valid item.
            this._selectedItem = ItemFactory.LoadById<IAppItem>(itemId);
            this.Refresh();
        }

        public void HandleItemImagePressed(RectTransform imageRectTransform) {
            // Acts as a toggle: a press while the tooltip is showing closes it, and any other
            // press opens a new tooltip for the selected item, anchored to the pressed image and
            // pointing left.
            if (this._storageTooltipViewController != null && this._storageTooltipViewController.IsShowing) {
                this._storageTooltipViewController.Dismiss();
                this._storageTooltipViewController = null;
            }
            else {
                ConstructablePart item = new ConstructablePart(this._selectedItem.ItemId, 1, 0);
                this._storageTooltipViewController = new PartItemTooltipViewController(imageRectTransform, imageRectTransform, item, Direction.Left);
                PartItemTooltipViewController.Present(this._storageTooltipViewController);
            }
        }
    }
}
