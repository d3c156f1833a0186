/*
 * Owns the HUD shop button view. It loads the prefab into the parent container, subscribes to game
 * events to refresh the badges, and supplies data and callbacks to the view's category collection
 * view. Each top-level category gets a badging delegate at the same index: the business category
 * gets a ShopBusinessCategoryDelegate, which feeds the permit count, and every other category gets
 * a ShopCategoryDelegate, which feeds the new-item count. Cells get their own category
 * controllers, tracked per view so that reused cells are re-indexed. The lifecycle runs construct,
 * then Present, then Cleanup; listeners exist only between the prefab load callback and Cleanup.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.GameModes;
using Belsavel.InputHandling;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game {
    public class HUDShopButtonViewController
        : IHUDShopButtonCategoryViewControllerDelegate,
            ICollectionElementDataProvider<AppCategorySlotMessage>,
            ICollectionElementCallbackSubscriber,
            ICollectionViewDataProvider {

        /// <summary>
        /// Prefab name handed to the floating text controller that shows the empty-storage message.
        /// </summary>
        private const string kFloatingTextPrefabName = "FloatingText";
        /// <summary>
        /// Category type passed to AppCategoryId, both to locate the business category's display
        /// index and to build the last permit's category id.
        /// </summary>
        private const int kBusinessCategoryType = 3;

        /// <summary>
        /// Keys under which HUDShopButtonView registers its shop, storage and permit RectTransforms
        /// in Registry&lt;RectTransform&gt;.
        /// </summary>
        public const string kShopButtonRegistryKey = "HUD_SHOP_BUTTON";
        public const string kStorageButtonRegistryKey = "HUD_SHOP_STORAGE_BUTTON";
        public const string kPermitButtonRegistryKey = "HUD_SHOP_PERMIT_BUTTON";

        /// <summary>
        /// Starts as an empty lambda, so HandleExpandedStateChanged can raise the event without a
        /// null check.
        /// </summary>
        public event Action<bool> OnExpandedStateChanged = (expanded) => { };

        private HUDShopButtonContainer _parentContainer;

        private HUDShopButtonView _hudShopView;
        /// <summary>
        /// Maps each live cell view to its controller. A recycled cell view reuses its controller
        /// instead of getting a second one.
        /// </summary>
        private Dictionary<HUDShopButtonCategoryView, HUDShopButtonCategoryViewController> _itemViewControllers = new Dictionary<HUDShopButtonCategoryView, HUDShopButtonCategoryViewController>();
        /// <summary>
        /// Set while a seen-flag refresh is pending, so that a burst of flag changes triggers only
        /// one refresh.
        /// </summary>
        private bool _seenFlagDirty;
        /// <summary>
        /// Index-aligned with CategoryList. It is rebuilt in the constructor and on every category
        /// slot list change, and OnSetupElement indexes it with the cell index.
        /// </summary>
        private List<IShopBadgingDelegate> _badgingDelegates;

        /// <summary>
        /// Read from the game context model on every access, so counts and element data follow the
        /// current list.
        /// </summary>
        private List<AppCategorySlotMessage> CategoryList {
            get {
                return GameContextModel<Market.CategorySlotDictionaryMessage, AppCategorySlotList>.Instance.TopLevelCategorySlots;
            }
        }

        public HUDShopButtonViewController(HUDShopButtonContainer parentContainer) {
            _parentContainer = parentContainer;
            // Built here, before any view exists, so the badge counts are available to the first
            // Configure.
            SetupBadgingDelegates();
        }

        //---------------------------------------------------------------------------
        //	MARK: - Local Static Methods
        //---------------------------------------------------------------------------
        public static void Present(HUDShopButtonViewController controller) {
            controller.ShowView();
        }

        //---------------------------------------------------------------------------
        //	MARK: - Public Methods
        //---------------------------------------------------------------------------
        private void ShowView() {
            // Listeners are added and the first Refresh runs inside the load callback. Handlers
            // that dereference _hudShopView therefore subscribe only once the view exists.
            PrefabLoader.InstantiateOnObject(_parentContainer.gameObject, "HUDShopButton", (obj) => {
                _hudShopView = obj.GetComponent<HUDShopButtonView>();
                AddListeners();
                Refresh();
            });
        }

        public void Refresh() {
            // Does nothing before the view is loaded or after Cleanup. Otherwise it reconfigures
            // the view, which recomputes both badges and reloads the category cells.
            if(_hudShopView != null) {
                _hudShopView.Configure(new HUDShopViewConfig {
                    controller = this
                });
            }
        }

        public void Cleanup() {
            if(_hudShopView != null) {
                UnityEngine.Object.Destroy(_hudShopView.gameObject);
                _hudShopView = null;
            }

            // Runs even if the view never loaded, in which case the handlers being removed were
            // never added.
            RemoveListeners();

            // Every cell controller is cleaned up first, and the dictionary is then cleared once.
            // Removing entries during the enumeration would invalidate the enumerator.
            var itr = _itemViewControllers.GetEnumerator();
            while(itr.MoveNext()) {
                var controller = itr.Current.Value;
                controller.Cleanup();
            }
            _itemViewControllers.Clear();
        }

        //---------------------------------------------------------------------------
        //	MARK: - Listeners
        //---------------------------------------------------------------------------
        private void AddListeners() {
            SeenFlagManager.OnSeenFlagChanged += OnSeenFlagChanged;
            AppUserInfo.OnAppUserInfoChanged += OnAppUserInfoChanged;
            AppDisplayValueManager.RegisterOnPermitValueChanged(OnPermitAdjustmentValueChanged);
            AppCategorySlotList.OnCategorySlotListChanged += SetupBadgingDelegates;
            _parentContainer.HUDStackStateWillHideShop += OnHUDStackStateWillHideShop;
            _parentContainer.HUDStackStateWillShowTopButtons += OnHUDStackStateWillShowShopTopButtons;
        }

        private void RemoveListeners() {
            SeenFlagManager.OnSeenFlagChanged -= OnSeenFlagChanged;
            AppUserInfo.OnAppUserInfoChanged -= OnAppUserInfoChanged;
            AppDisplayValueManager.UnregisterOnPermitValueChanged(OnPermitAdjustmentValueChanged);
            AppCategorySlotList.OnCategorySlotListChanged -= SetupBadgingDelegates;
            _parentContainer.HUDStackStateWillHideShop -= OnHUDStackStateWillHideShop;
            _parentContainer.HUDStackStateWillShowTopButtons -= OnHUDStackStateWillShowShopTopButtons;
        }

        private void OnSeenFlagChanged(string identifier, SeenFlagType type, bool hasSeen) {
            // The first change in a frame marks the refresh dirty and schedules it for the next
            // frame. Later changes before then are ignored, because the pending refresh recounts
            // everything. For example, five flags changed in one frame produce one
            // RefreshNewItemCount.
            if(_seenFlagDirty == false) {
                _seenFlagDirty = true;
                CoroutineHelper.WaitOneFrame(RefreshOnSeenFlagChanged);
            }
        }
        private void RefreshOnSeenFlagChanged() {
            _hudShopView.RefreshNewItemCount();
            // Cleared after the refresh, so that the next flag change schedules a new one.
            _seenFlagDirty = false;
        }

        private void OnAppUserInfoChanged(AppUserInfo.AppUserInfoKeyType keyType) {
            // Only a city hall level change triggers a new-item recount. Other user info keys are
            // ignored.
            if(keyType == AppUserInfo.AppUserInfoKeyType.CityHallLevel) {
                _hudShopView.RefreshNewItemCount();
            }
        }

        private void OnPermitAdjustmentValueChanged(bool adjusted) {
            // The adjusted argument is ignored, and any permit value change recounts permits.
            _hudShopView.RefreshPermitCount();
        }

        private void OnHUDStackStateWillHideShop(bool hidden) {
            // Forwards the container's HUD stack decisions to the view's animator-backed flags.
            _hudShopView.IsHidden = hidden;
        }

        private void OnHUDStackStateWillShowShopTopButtons(bool showTopButtons) {
            _hudShopView.ShowTopButtons = showTopButtons;
        }

        //---------------------------------------------------------------------------
        //	MARK: - ICollectionViewDataProvider
        //---------------------------------------------------------------------------
        public int GetElementsCount() {
            // The element count comes from the live category list, which the badging delegates are
            // also aligned to.
            return CategoryList.Count;
        }

        //---------------------------------------------------------------------------
        //	MARK: - ICollectionElementDataProvider<AppCategorySlotMessage>
        //---------------------------------------------------------------------------
        public string GetElementName(int index) {
            // Every cell uses the same prefab, whatever its index.
            return "HUDShopButtonCategoryCell";
        }

        public string GetStandinName(int index) {
            return "-------";
        }

        public Size GetElementSize(int index) {
            // The preferred and minimum sizes are both the grid's cell size, and the flexible
            // sizes are 0, so every cell stays at a fixed size.
            return new Size(_hudShopView.LayoutGroup.cellSize);
        }

        public Size GetElementMinSize(int index) {
            return new Size(_hudShopView.LayoutGroup.cellSize);
        }

        public int GetElementFlexibleWidth(int index) {
            return 0;
        }

        public int GetElementFlexibleHeight(int index) {
            return 0;
        }

        public AppCategorySlotMessage GetElementData(int index) {
            // An out-of-range index yields null instead of throwing.
            if(CategoryList.ContainsIndex(index))
                return CategoryList[index];
            return null;
        }

        //---------------------------------------------------------------------------
        //	MARK: - ICollectionElementCallbackSubscriber
        //---------------------------------------------------------------------------
        public void OnSetupElement(ICollectionViewElement element) {
            // A reused view keeps its controller, which gets the new index and reloads. A new view
            // gets a controller built with the badging delegate at the same index, which requires
            // _badgingDelegates to cover that index.
            var itemView = element as HUDShopButtonCategoryView;
            var index = element.Index;

            if(_itemViewControllers.ContainsKey(itemView)) {
                _itemViewControllers[itemView].Index = index;
                _itemViewControllers[itemView].ReloadData();
            }
            else {
                var controller = new HUDShopButtonCategoryViewController(itemView, this, _badgingDelegates[index], index);
                HUDShopButtonCategoryViewController.Present(controller);
                _itemViewControllers[itemView] = controller;
            }
        }
        public void OnCleanupElement(ICollectionViewElement element) {
            // Only views that have a tracked controller are cleaned up, and they are then dropped
            // from the map.
            var itemView = element as HUDShopButtonCategoryView;
            if(_itemViewControllers.ContainsKey(itemView)) {
                _itemViewControllers[itemView].Cleanup();
                _itemViewControllers.Remove(itemView);
            }
        }

        //---------------------------------------------------------------------------
        //	MARK: - Badgings
        //---------------------------------------------------------------------------
        public int GetNewItemCount() {
            // Sums counts only from ShopCategoryDelegate entries, each given its own index; the
            // business entry fails the cast and is skipped. For example, if categories 0 and 1
            // report 2 and 3 and category 2 is business, the total is 5.
            var count = 0;
            for(var i = 0; i < _badgingDelegates.Count; ++i) {
                var shopCategory = _badgingDelegates[i] as ShopCategoryDelegate;
                if(shopCategory != null) {
                    count += shopCategory.GetCount(i);
                }
            }

            return count;
        }

        public int GetPermitCount() {
            // The mirror of GetNewItemCount. Only ShopBusinessCategoryDelegate entries contribute,
            // so this is the business category's count.
            var count = 0;
            for(var i = 0; i < _badgingDelegates.Count; ++i) {
                var shopCategory = _badgingDelegates[i] as ShopBusinessCategoryDelegate;
                if(shopCategory != null) {
                    count += shopCategory.GetCount(i);
                }
            }

            return count;
        }

        public string GetPermitImageName() {
            // Returns an empty string when no permit is owned. RefreshPermitCount loads the image
            // only when the count is non-zero.
            var lastPermit = PermitManager.Instance.GetLastOwnedPermit();
            if(lastPermit != null) {
                return lastPermit.appItem.CellBoardItem.Thumbnail;
            }

            return string.Empty;
        }

        //---------------------------------------------------------------------------
        //	MARK: - IHUDShopButtonCategoryViewControllerDelegate
        //---------------------------------------------------------------------------
        public void HandleExpandedStateChanged(bool expanded) {
            // Called from the view's IsExpanded setter, after the animator is updated, and
            // re-raised to outside subscribers.
            OnExpandedStateChanged(expanded);
        }

        public void OnItemPressed(int index) {
            // The index is passed to ShopViewController.Setup as a category index before the shop
            // is presented immediately.
            ShopViewController.Instance.Setup(index);
            ShopViewController.Instance.Present(ViewPresentation.Immediate);
        }

        public void OnShopButtonPressed() {
            SelectionManager.Instance.Deselect();
        }

        public void EnterRoadEditMode() {
            GameModeManager.Instance.EnableGameMode<RoadEditMode>();
        }

        public void OpenStorage() {
            // When storage has items, the controller switches to BoardDesignMode and then opens
            // the shop at storage's category index. Otherwise a floating message appears at the
            // view's floating text container, which requires the view to be loaded.
            var storageSlot = GameContextModel<Market.CategorySlotDictionaryMessage, AppCategorySlotList>.Instance.GetStorageSlot();
            if(storageSlot.HasItems()) {
                GameModeManager.Instance.EnableGameMode<BoardDesignMode>();

                OnItemPressed(storageSlot.GetDisplayIndex().categoryIndex);
            }
            else {
                var floatingTextController = new UISpaceFloatingTextViewController(kFloatingTextPrefabName, _hudShopView.FloatingTextContainerPosition, AppSharedStrings.StorageEmptyFloatingText, null, true);
                UISpaceFloatingTextViewController.Present(floatingTextController);
            }
        }

        public void OnPermitButtonPressed() {
            // Builds the permit's category id from the business type and the permit's subcategory,
            // then highlights that slot in the market. Nothing happens when no permit is owned.
            var lastPermit = PermitManager.Instance.GetLastOwnedPermit();
            if(lastPermit != null) {
                var categoryId = new AppCategoryId(kBusinessCategoryType, lastPermit.SubCategory);
                var slotIndex = categoryId.GetDisplayIndex();

                new GameActionHighlightCategoryInMarket(slotIndex).Execute();
            }
        }

        //---------------------------------------------------------------------------
        //	MARK: - Badging Helpers
        //---------------------------------------------------------------------------
        private bool IsBusinessCategory(int index) {
            // Uses subcategory 0 to find the business category's display index, then compares that
            // index with a position in CategoryList.
            var businessId = new AppCategoryId(kBusinessCategoryType, 0);
            return (businessId.GetDisplayIndex().categoryIndex == index);
        }

        private void SetupBadgingDelegates() {
            // A fresh list is built each time, sized to CategoryList.Count at that moment. Each
            // non-business delegate receives the same category list.
            _badgingDelegates = new List<IShopBadgingDelegate>();

            for(var i = 0; i < CategoryList.Count; ++i) {
                IShopBadgingDelegate delegatedObject = null;

                if(IsBusinessCategory(i)) {
                    delegatedObject = new ShopBusinessCategoryDelegate();
                }
                else {
                    delegatedObject = new ShopCategoryDelegate(CategoryList);
                }
                _badgingDelegates.Add(delegatedObject);
            }
        }
    }
}
