/*
 * Runs the world event dialog and serves as its delegate and data source, and as the source of its
 * pooled reward rows. Present queues ShowView with the presentation manager. ShowView snapshots
 * the main canvas, reuses or creates "EventDialog", pushes the currency HUD state, and subscribes
 * to the event-item display value, reward-received and slider-animation events. A successful
 * purchase blocks touches. Each display-value change animates the slider, and when the animation
 * ends, the rows refresh and touches are re-enabled, or the dialog closes after half a second if a
 * reward was received. OnViewDismiss undoes the listeners, pool, HUD state and queue entry.
 */
#pragma warning disable 109
using Belsavel.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Belsavel.UI;
using Belsavel.Game;
using UnityEngine;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.Currency;
using Belsavel.WorldEvent;

namespace Belsavel.Game.WorldEvent {
    public class WorldEventViewController : IWorldEventItemViewControllerDelegate, IWorldEventViewDelegate, IWorldEventViewDataSource, IViewControllerPoolDelegate<WorldEventItemViewController>, IViewEventSubscriber, IViewShowBeginSubscriber, IViewDismissSubscriber {
        private WorldEventView _view;
        private IAppWorldEventManager _worldEventManager;
        private TouchEatingViewController _touchEatingViewController;
        private ViewControllerPool<WorldEventItemViewController> _viewControllerPool;
        /// <summary>
        /// Set only by HandleRewardReceived; once true, each later slider completion dismisses the
        /// dialog and leaves input blocked.
        /// </summary>
        private bool _rewardReceived;
        private ShopItemTooltipViewController _shopItemTooltipViewController;
        public WorldEventViewController() {
            _worldEventManager = AppWorldEventManagerFactory.GetAppWorldEventManager();
            // The pool calls back into this controller through MakePoolableViewController,
            // ConfigurePoolableViewController and PoolCount.
            _viewControllerPool = new ViewControllerPool<WorldEventItemViewController>(this);
        }

        public static void Present(WorldEventViewController controller, ViewPresentation mode) {
            // The ShowView method group queued here is the same one OnViewDismiss removes from the
            // manager.
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, mode);
        }

        public void ShowView() {
            // Pairs with the SnapshotRemovalBehavior added to the dialog below.
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
            ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableDialog>("EventDialog", reusableDialog => {
                _view = reusableDialog.GetComponent<WorldEventView>();
                _view.Configure(new WorldEventViewConfig{
                    Delegate = this,
                    DataSource = this,
                });

                // Matched by the Remove of the same HUD state in OnViewDismiss.
                Singleton<HUDStack>.Instance.Push(HUDStack.State.Currency);

                // Listeners are added on every show and removed in OnViewDismiss, so each
                // show/dismiss pair leaves no extra subscriptions.
                AddListeners(_view.gameObject);
                reusableDialog.gameObject.GetOrAddComponent<SnapshotRemovalBehavior>();
                reusableDialog.gameObject.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                // Subscribing is what delivers OnViewShowBegin, which fills the view, and
                // OnViewDismiss, which does the cleanup.
                reusableDialog.SubscribeToViewEvents(this);
                reusableDialog.Show();
            });
        }

        public void Dismiss() {
            if (_view != null) {
                // Only hides the dialog; the teardown runs in OnViewDismiss when the dialog
                // reports its dismissal.
                _view.GetComponent<ReusableDialog>().Hide();
                _view = null;
            }
        }

        void AddListeners(GameObject view) {
            DisplayValueManager.RegisterOnValueChanged<int>(AppDisplayValueManager.kEventItemKey, HandleAdjustmentValueChanged);
            _worldEventManager.OnRewardReceived += HandleRewardReceived;
            var viewController = view.GetComponent<WorldEventView>();
            viewController.OnSliderAnimationComplete += HandleSliderAnimationComplete;
        }

        void RemoveListeners(GameObject view) {
            DisplayValueManager.UnregisterOnValueChanged<int>(AppDisplayValueManager.kEventItemKey, HandleAdjustmentValueChanged);
            _worldEventManager.OnRewardReceived -= HandleRewardReceived;
            var viewController = view.GetComponent<WorldEventView>();
            viewController.OnSliderAnimationComplete -= HandleSliderAnimationComplete;
        }

        void HandleAdjustmentValueChanged(bool adjusted) {
            // The flag is ignored; any change to the displayed event-item value animates the
            // slider to the new progress.
            _view.RefreshSlider();
        }

        void HandleSliderAnimationComplete() {
            // Rows refresh only after the bar reaches its new value, so threshold states update in
            // step with the animation.
            _viewControllerPool.Refresh();

            if (_rewardReceived) {
                // Waits half a second before dismissing. The touch blocker stays up until
                // OnViewDismiss removes it.
                CoroutineHelper.DoAfterDelay(0.5f, manualStop => {
                    Dismiss();
                });
            } else {
                SetInteractionEnabled(true);
            }
        }

        void HandleRewardReceived() {
            _rewardReceived = true;
        }

        

        void Refresh() {
            if (_view != null) {
                // Runs only while a view exists; OnViewShowBegin calls it, so each show refreshes
                // the rows and then the dialog.
                _viewControllerPool.Refresh();
                _view.Refresh();
            }
        }
        
		public void OnViewDismiss(GameObject view) {
            // Removes any touch blocker left from a purchase still in progress when the dialog
            // closed.
            SetInteractionEnabled(true);
            RemoveListeners(view);
            _viewControllerPool.Clear();
			Singleton<HUDStack>.Instance.Remove(HUDStack.State.Currency);
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            var reusableDialog = view.GetComponent<ReusableDialog>();
            reusableDialog.UnsubscribeToViewEvents(this);
		}
        
		public void OnViewShowBegin(GameObject view) {
            Refresh();
		}

        public WorldEventItemViewController MakePoolableViewController(int index) {
            // Rows are parented under the view's container, so this needs _view, which ShowView's
            // callback sets.
            return new WorldEventItemViewController(_view.ProgressRewardsContainer, this, index);
        }

        public void ConfigurePoolableViewController(WorldEventItemViewController viewController, int index) {
            viewController.Configure(index);
        }

        public int PoolCount {
            // The last reward is the grand prize and gets no row; Max keeps the count at zero when
            // there are no rewards rather than -1.
            get { return Mathf.Max(_worldEventManager.Rewards.Length - 1, 0); }
        }

        public string HeaderText {
            get { return _worldEventManager.EventName; }
        } 
        
        public string BackgroundImageName {
            get { return _worldEventManager.BackgroundImageName; }
        }

        public int CurrentProgress {
            get { return DisplayValueManager.GetDisplayValue<int>(AppDisplayValueManager.kEventItemKey); }
        }

        public int ExtraResourceQuantity {
            get { return _worldEventManager.ExtraResourceQuantity; }
        }

        public int ExtraResourceFavorCost {
            get { return _worldEventManager.ExtraResourceFavorCost; }
        }

        public long TimeRemaining { 
            get { return _worldEventManager.TimeRemaining; }
        }

        public string HeaderImageName {
            get { return _worldEventManager.HeaderImageName; }
        }

        public float ProgressPercentage {
            get {
                return _worldEventManager.CurrentProgress.GetProgressThroughThresholds(_worldEventManager.Thresholds);
            }
        }

        public bool IsGrandPrizePurchasable {
            get { 
                int? currentThresholdIndex = _worldEventManager.CurrentThresholdIndex;
                // True only when the current threshold is the last one, e.g. with 5 thresholds,
                // index 4 is purchasable and index 3 is not.
                return currentThresholdIndex.HasValue && currentThresholdIndex.GetValueOrDefault() == _worldEventManager.Thresholds.Length - 1 && currentThresholdIndex.HasValue;
            }
        }

        public int GrandPrizeFavorCost {
            get {
                // Reports zero while the grand prize cannot be bought; the view only shows this
                // price when it can.
                return (this as IWorldEventViewDataSource).IsGrandPrizePurchasable ? _worldEventManager.FavorCostToBuyNextThreshold : 0;
            }
        }

        public int TotalNeeded {
            get { return _worldEventManager.TotalNeeded; }
        }

        public string ResourceImageName {
            get {
                ICellBoardItem resource = ItemFactory.LoadById<ICellBoardItem>(_worldEventManager.EventItemId);
                return resource.Thumbnail;
            }
        }

        public string GrandPrizePrefabName {
            get { 
                // The grand prize is always the last entry of Rewards.
                WorldEventItemReward rewardItem = _worldEventManager.Rewards.GetLast();
                IAppItem grandPrize = ItemFactory.LoadById<IAppItem>(rewardItem.ItemId);
                return grandPrize.UIImagePrefabName;
            }
        }

        public string GrandPrizeSpriteName {
            get {
                WorldEventItemReward rewardItem = _worldEventManager.Rewards.GetLast();
                ICellBoardItem grandPrize = ItemFactory.LoadById<ICellBoardItem>(rewardItem.ItemId);
                return grandPrize.Thumbnail;
            }
        }

        public string GrandPrizeItemName {
            get { 
                WorldEventItemReward rewardItem = _worldEventManager.Rewards.GetLast();
                IItem grandPrize = ItemFactory.LoadById<IItem>(rewardItem.ItemId);
                return grandPrize.Name;
            }
        }

        public int GrandPrizeQuantity {
            get { 
                WorldEventItemReward rewardItem = _worldEventManager.Rewards.GetLast();
                return rewardItem.ItemQuantity;
            }
        }

        public bool IsGrandPrizeEarned {
            get {
                // Compares the displayed progress with the total, e.g. 95 against 100 is not yet
                // earned.
                return (this as IWorldEventViewDataSource).CurrentProgress >= (this as IWorldEventViewDataSource).TotalNeeded;
            }
        }
        
        public void HandleClosePressed() {
            Dismiss();
        }
        
        public void HandleCountdownComplete() {
            Dismiss();
        }

        public void HandleBuyResourcePressed() {
            int cost = _worldEventManager.ExtraResourceFavorCost;
            var currencyType = CurrencyType.Gems;
            if (LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(cost, currencyType)) {
                // Input is blocked only when the manager reports a successful purchase; the
                // slider's completion handler lifts the block.
                if (_worldEventManager.BuyResources()) {
                    SetInteractionEnabled(false);
                    _view.RefreshExtraResource();
                }
            } else {
                // Passes this handler to the gem upsell as its callback, with the event item's id.
                Singleton<AppUpsellManager>.Instance.DisplayGemUpsell(cost, _worldEventManager.EventItemId, (this as IWorldEventViewDelegate).HandleBuyResourcePressed);
            }
        }

        public void HandleGrandPrizeInfoButtonPressed() {
            WorldEventItemReward grandPrize = _worldEventManager.Rewards.GetLast();
            // Nothing happens when there is no last reward.
            if (grandPrize == null) { return; }

            ToggleTooltip(_view.GrandPrizeContainerRect, _view.GrandPrizeInfoButtonRect, grandPrize.ItemId);
        }
        
        public void HandleBuyGrandPrizePressed() {
            int cost = _worldEventManager.FavorCostToBuyNextThreshold;
            var currencyType = CurrencyType.Gems;
            if (LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(cost, currencyType)) {
                // The grand prize is bought as the next threshold, so the price is the manager's
                // next-threshold cost.
                if (_worldEventManager.BuyNextThreshold()) {
                    SetInteractionEnabled(false);
                }
            } else {
                WorldEventItemReward grandPrize = _worldEventManager.Rewards.GetLast();
                if (grandPrize == null) { return; }
                Singleton<AppUpsellManager>.Instance.DisplayGemUpsell(cost, grandPrize.ItemId, (this as IWorldEventViewDelegate).HandleBuyGrandPrizePressed);
            }
        }

        public void HandleInfoButtonPressed() {
            WorldEventInfoViewController viewController = new WorldEventInfoViewController();
            WorldEventInfoViewController.Present(viewController, ViewPresentation.Immediate);
        }

        public void ToggleTooltip(RectTransform parentView, RectTransform sourceButton, int itemId) {
            // Acts as a toggle: it opens a new tooltip when none is showing and otherwise closes
            // the current one, even when the request is for another item.
            if (_shopItemTooltipViewController == null || !_shopItemTooltipViewController.IsShowing()) {
                _shopItemTooltipViewController = new ShopItemTooltipViewController(parentView, sourceButton, itemId, Core.Direction.Up);
                ShopItemTooltipViewController.Present(_shopItemTooltipViewController);
            } else {
                _shopItemTooltipViewController.Dismiss();
                _shopItemTooltipViewController = null;
            }
        }

        public void HandleBuyThresholdPressed() {
            int cost = _worldEventManager.FavorCostToBuyNextThreshold;
            var currencyType = CurrencyType.Gems;

            if (LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(cost, currencyType)) {
                if (_worldEventManager.BuyNextThreshold()) {
                    SetInteractionEnabled(false);
                }
            } else {
                // No item id is passed, since a threshold purchase is not tied to one item.
                Singleton<AppUpsellManager>.Instance.DisplayGemUpsell(cost, null, (this as IWorldEventItemViewControllerDelegate).HandleBuyThresholdPressed);
            }
        }
        /// <summary>
        /// Idempotent: repeated disables never stack blockers, and enabling with no blocker does
        /// nothing.
        /// </summary>
        void SetInteractionEnabled(bool enabled) {
            

            if (enabled) {
                if (_touchEatingViewController != null) {
                    _touchEatingViewController.Dismiss();
                    _touchEatingViewController = null;
                }
            }
            else if (_touchEatingViewController == null) {
                // The AboveUI type places the blocker over the interface, so touches do not reach
                // the dialog while a purchase is in progress.
                _touchEatingViewController = new TouchEatingViewController(TouchEatingViewController.Type.AboveUI);
                TouchEatingViewController.Present(_touchEatingViewController);
            }
        }
    }
}
