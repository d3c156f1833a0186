/*
 * Drives the order board dialog for one business cell, which shows the active order's required
 * items and rewards and handles delivery, speed-up, discard and moving between businesses. Present
 * pushes a view request; ShowView then loads or reuses the dialog, caches it, refreshes it and
 * subscribes to its view events, and OnViewDismiss undoes those steps. Two view-controller pools,
 * with this class as their delegate, build one controller per required item and one per reward of
 * the business model's active order. During the delivery animation, input is blocked by a
 * touch-eating overlay until the dialog is dismissed.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;
using Belsavel.UI;
using UnityEngine;
using Belsavel.Audio;
using Belsavel.Items;
using Belsavel.Actions;
using Belsavel.Game.Items;
using Belsavel.Game.WorldEvent;
using Belsavel.GlobalCraftQueue;
using Belsavel.CellBoard;
using Belsavel.Core.GameContext;
using Belsavel.InputHandling;
using Belsavel.OrderEntityComponentSystem;

namespace Belsavel.Game
{
    /// <summary>
    /// Acts as pool delegate for both the reward and requirement pools, and as subscriber to its
    /// dialog's show, hide and dismiss events.
    /// </summary>
    public class OrderBoardViewController : IContextualCellViewController, ICraftNavigationSubscriber, Belsavel.Core.IConfigurable<MonoBehaviour>, Belsavel.UI.IViewControllerPoolDelegate<RewardViewController>, Belsavel.UI.IViewControllerPoolDelegate<OrderBoardRequiredItemViewController>, Belsavel.UI.IViewEventSubscriber, Belsavel.UI.IViewShowBeginSubscriber, Belsavel.UI.IViewHideEndSubscriber, Belsavel.UI.IViewDismissSubscriber
    {
        /// <summary>
        /// Holds the pending or active presentation request; Dismiss cancels it and OnViewDismiss
        /// removes it.
        /// </summary>
        private PresentViewRequest _presentViewRequest   = null;
        /// <summary>
        /// Set only when the dialog's load callback runs; Configure and IsViewShown use a non-null
        /// value to tell whether the board has been built.
        /// </summary>
        private OrderBoardView _orderBoardView    = null;
        /// <summary>
        /// Non-null only while input is blocked for the delivery animation; SetInteractionEnabled
        /// creates and dismisses it.
        /// </summary>
        private TouchEatingViewController _touchEatingViewController              = null;
        private BusinessCellBehaviour _businessBehaviour = null;
        private ViewControllerPool<RewardViewController> _rewardViewControllerPool = null;
        private ViewControllerPool<OrderBoardRequiredItemViewController> _requirementViewControllerPool = null;
        /// <summary>
        /// Static, so it is shared by every instance; it is read on each Refresh and passed into
        /// the view config.
        /// </summary>
        public static bool HideAllButtons = false;
        /// <summary>
        /// Counts required-item animations started by AnimateRequiredItemsToBusiness that have not
        /// yet reported completion.
        /// </summary>
        private int _remainingItemAnimations;
        private Action _requiredItemAnimationCompleteCallback;
        private string kOpenBusinessAudioPrefix = "tapBusiness";
    
        public OrderBoardViewController()
        {
            _rewardViewControllerPool      = new ViewControllerPool<RewardViewController>(this);
            _requirementViewControllerPool = new ViewControllerPool<OrderBoardRequiredItemViewController>(this);
        }
    
        /// <summary>
        /// Builds a new reward controller under the view's reward container for the reward at this
        /// index of the active order.
        /// </summary>
        RewardViewController Belsavel.UI.IViewControllerPoolDelegate<RewardViewController>.MakePoolableViewController(int index)
        {
            RewardViewController controller = new RewardViewController(_orderBoardView.RewardContainer, "OrderBoardRewardView", ActiveOrder.Rewards[index]);
            return controller;
        }
    
        /// <summary>
        /// Rebinds an existing reward controller to the reward at the given index instead of
        /// creating a new one.
        /// </summary>
        void Belsavel.UI.IViewControllerPoolDelegate<RewardViewController>.ConfigurePoolableViewController(RewardViewController controller, int index)
        {
            controller.Reward = ActiveOrder.Rewards[index];
        }
    
        /// <summary>
        /// Reports zero when there is no active order, so the pool builds no reward entries.
        /// </summary>
        int Belsavel.UI.IViewControllerPoolDelegate<RewardViewController>.PoolCount
        {
            get { return ((ActiveOrder != null) ? ActiveOrder.Rewards.Count : 0); }
        }
    
        /// <summary>
        /// Creates a requirement controller with this class as its owner, bound to the required
        /// item at this index.
        /// </summary>
        OrderBoardRequiredItemViewController Belsavel.UI.IViewControllerPoolDelegate<OrderBoardRequiredItemViewController>.MakePoolableViewController(int index)
        {
            OrderBoardRequiredItemViewController controller = new OrderBoardRequiredItemViewController(_orderBoardView.RequirementContainer, this, ActiveOrder.ItemRequirements[index]);
            return controller;
        }
    
        void Belsavel.UI.IViewControllerPoolDelegate<OrderBoardRequiredItemViewController>.ConfigurePoolableViewController(OrderBoardRequiredItemViewController controller, int index)
        {
            controller.Configure(ActiveOrder.ItemRequirements[index]);
        }
    
        /// <summary>
        /// Like the reward count, this is zero when there is no active order.
        /// </summary>
        int Belsavel.UI.IViewControllerPoolDelegate<OrderBoardRequiredItemViewController>.PoolCount
        {
            get { return ((ActiveOrder != null) ? ActiveOrder.ItemRequirements.Count : 0); }
        }
    
        /// <summary>
        /// Reads the order through the business model on every access, so it always reflects the
        /// current model rather than a cached value.
        /// </summary>
        private AppOrder ActiveOrder
        {
            get { return _businessBehaviour.BusinessModel.ActiveOrder; }
        }
    
        /// <summary>
        /// Does nothing when the business is neither mastered nor holding an active order; a
        /// mastered business still presents with no order.
        /// </summary>
        public void Present()
        {
            if (!_businessBehaviour.IsMastered && ActiveOrder == null)
            {
                return;
            }
    
            // While the order manager has a blocking call in progress, the request is pushed only
            // from the dialog's callback, not immediately.
            if (S8SystemManager<AppOrderManager>.Instance.IsBlockingCallInProgress)
            {
                S8SystemManager<AppOrderManager>.Instance.PresentBlockingCallDialog(new Action(() =>
                {
                    _presentViewRequest = new PresentViewRequest(new Action(ShowView), Belsavel.UI.ViewPresentation.Immediate);
                    _presentViewRequest.Push();
                }));
            }
            else
            {
                _presentViewRequest = new PresentViewRequest(new Action(ShowView), Belsavel.UI.ViewPresentation.Immediate);
                _presentViewRequest.Push();
            }
        }
    
        /// <summary>
        /// Runs when the pushed request is serviced. It plays the open sound, then loads or reuses
        /// the dialog, and logs the open for the current cell item.
        /// </summary>
        private void ShowView()
        {
            Singleton<AudioController>.Instance.PlaySFXForAction(kOpenBusinessAudioPrefix, 1.0f);
            _presentViewRequest.ViewLoadRequest = Belsavel.UI.ViewManagerExtensions.ReuseOrCreate<ReusableView>(Belsavel.UI.ViewManagerRegistry.MainViewManager, "OrderBoardDialog", delegate(ReusableView reusableView)
                {
                    // Hides the world-event HUD state for as long as the dialog is up;
                    // OnViewDismiss removes this same state.
                    Singleton<HUDStack>.Instance.Push(HUDStack.WorldEventState.Hidden);
                    AddListeners();
                    // The view must be cached before Refresh, because Refresh and the pool refresh
                    // calls dereference it.
                    _orderBoardView = reusableView.GetComponent<OrderBoardView>();
                    Refresh();
    
                    reusableView.SubscribeToViewEvents(this);
                    reusableView.Show();
                });
            
            CoreLoopTrackUtils.LogCore("GameActions", "Open", "Business", "Business", _businessBehaviour.AppCell.ItemId.ToString(), string.Empty, string.Empty);
        }
    
        /// <summary>
        /// Casts the data to a business behaviour, so any other MonoBehaviour throws here. If the
        /// board is already built, it is rebuilt at once for the new business.
        /// </summary>
        public void Configure(MonoBehaviour data)
        {
            _businessBehaviour = (BusinessCellBehaviour)data;
            if (_orderBoardView != null)
            {
                Refresh();
            }
        }
    
        /// <summary>
        /// Dismisses instead of redrawing when the business has neither mastery nor an active
        /// order, which can happen after a state change while the dialog is open.
        /// </summary>
        public void Refresh()
        {
            if (!_businessBehaviour.IsMastered && ActiveOrder == null)
            {
                Dismiss();
                return;
            }
    
            // Looks up the cell's item to get its name for the header and its subcategory, which
            // picks the permit thumbnail.
            var cellItem       = ItemFactory.LoadById<IAppItem>(_businessBehaviour.GetCell().ItemId);
            var appCraftPermit = Singleton<PermitManager>.Instance.GetPermitItemForSubCategory(cellItem.SubCategory);
    
            // Every order-derived field falls back to 0 or false when there is no active order, so
            // a mastered business with no order still configures the view.
            _orderBoardView.Configure(new OrderBoardViewConfig()
            {
                controller               = this,
                masteryLevel             = MasteryLevel,
                ordersRequiredThislevel  = OrdersRequiredThisLevel,
                ordersFulfilledThisLevel = OrdersFulfilledThisLevel,
                missingItemCost          = ((_businessBehaviour.ActiveOrder != null) ? _businessBehaviour.BuyMissingItemsCost : 0),
                canRefreshOrder          = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderBoardRefreshMinLevel,
                canDeliverOrder          = _businessBehaviour.CanDeliverOrder(),
                cooldown                 = ((_businessBehaviour.ActiveOrder != null) ? _businessBehaviour.ActiveOrder.Cooldown : 0L),
                fromDiscard              = ((_businessBehaviour.ActiveOrder != null) ? _businessBehaviour.ActiveOrder.PreviousOrderWasDiscarded : false),
                hasNextBusiness          = (_businessBehaviour.GetNextBusiness() != null),
                hasPreviousBusiness      = (_businessBehaviour.GetPreviousBusiness() != null),
                businessName             = cellItem.Item.Name,
                hideAllButtons           = HideAllButtons,
                permitImageURL           = appCraftPermit.CellBoardItem.Thumbnail,
                IsInWorldEvent           = IsInWorldEvent
            });
    
            // The pools are refreshed only after the view is configured, because each one checks
            // whether its container is active in the hierarchy.
            RefreshRequirementPool();
            RefreshRewardPool();
        }
    
        /// <summary>
        /// Cancels any pending request and hides the dialog, but leaves the cached view reference
        /// set.
        /// </summary>
        public void Dismiss()
        {
            if (_presentViewRequest != null)
            {
                _presentViewRequest.Cancel();
            }
    
            if (_orderBoardView != null)
            {
                _orderBoardView.GetComponent<ReusableView>().Hide();
                if (_businessBehaviour != null)
                {
                    // Deselects the business only while it is still selected and this controller
                    // is its sole contextual behaviour type, so other contextual UI on the same
                    // cell keeps its selection.
                    if (Singleton<SelectionManager>.Instance.IsSelected(_businessBehaviour.gameObject) && ContextualCellBehaviour.HasOnlyContextualCellBehaviourType(_businessBehaviour, typeof(OrderBoardViewController)))
                    {
                        Singleton<SelectionManager>.Instance.Deselect();
                    }
                }
            }
        }
    
        /// <summary>
        /// Refreshes the pools again as the view starts to show, since a container that was
        /// inactive during the earlier Refresh was skipped then.
        /// </summary>
        public void OnViewShowBegin(GameObject view)
        {
            RefreshRequirementPool();
            RefreshRewardPool();
        }
    
        /// <summary>
        /// Clears both pools once hiding finishes, so the next Refresh starts from an empty pool.
        /// </summary>
        public void OnViewHideEnd(GameObject view)
        {
            _rewardViewControllerPool.Clear();
            _requirementViewControllerPool.Clear();
        }
    
        /// <summary>
        /// Undoes what ShowView set up: the HUD state, the craft listener, the request and the
        /// view-event subscription. It also lifts any input block left from the delivery animation.
        /// </summary>
        public void OnViewDismiss(GameObject view)
        {
            Singleton<HUDStack>.Instance.Remove(HUDStack.WorldEventState.Hidden);
            RemoveListeners();
            _presentViewRequest.Remove();
    
            if (_orderBoardView != null)
            {
                _orderBoardView.GetComponent<ReusableView>().UnsubscribeToViewEvents(this);
            }
            SetInteractionEnabled(true);
    
            CoreLoopTrackUtils.LogCore("GameActions", "Close", "Business", "Business", _businessBehaviour.AppCell.ItemId.ToString(), string.Empty, string.Empty);
        }
    
        /// <summary>
        /// Subscribes to a static event, so RemoveListeners in OnViewDismiss must run to end the
        /// subscription.
        /// </summary>
        private void AddListeners()
        {
            GlobalCraftQueueManager.OnGlobalCraftStored += OnCraftCollected;
        }
    
        private void RemoveListeners()
        {
            GlobalCraftQueueManager.OnGlobalCraftStored -= OnCraftCollected;
        }
    
        /// <summary>
        /// Any globally stored craft can change whether required items are held, so the whole board
        /// is refreshed and the event's arguments are ignored.
        /// </summary>
        private void OnCraftCollected(int craftQueueId, int unused)
        {
            Refresh();
        }
    
        /// <summary>
        /// Skips the refresh while the requirement container is inactive; OnViewShowBegin covers
        /// that case once the view shows.
        /// </summary>
        private void RefreshRequirementPool()
        {
            if (_orderBoardView.RequirementContainer.activeInHierarchy)
            {
                _requirementViewControllerPool.Refresh();
            }
        }
    
        private void RefreshRewardPool()
        {
            if (_orderBoardView.RewardContainer.activeInHierarchy)
            {
                _rewardViewControllerPool.Refresh();
            }
        }
    
        /// <summary>
        /// Asks the world-event manager whether this business's item is required for world-event
        /// loot under the order board feature key.
        /// </summary>
        private bool IsInWorldEvent
        {
            get
            {
                IAppWorldEventManager appWorldEventManager = AppWorldEventManagerFactory.GetAppWorldEventManager();
                return appWorldEventManager.IsRequiredForWorldEventLoot(GameContextModel<AppConstantsMessage, AppConstants>.Instance.OrderBoardFeatureKey, _businessBehaviour.AppCell.ItemId, false);
            }
        }
    
        public string WorldEventItemImageName
        {
            get
            {
                IAppWorldEventManager appWorldEventManager = AppWorldEventManagerFactory.GetAppWorldEventManager();
                // Loads the current event item by its id and returns its thumbnail name.
                var item = ItemFactory.LoadById<ICellBoardItem>(appWorldEventManager.EventItemId);
                return item.Thumbnail;
            }
        }
    
        public string WorldEventText
        {
            get
            {
                IAppWorldEventManager appWorldEventManager = AppWorldEventManagerFactory.GetAppWorldEventManager();
                var item = ItemFactory.LoadById<IItem>(appWorldEventManager.EventItemId);
                // Fills the order-board world-event string with the event item's display name.
                return GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("WORLD_EVENT:ORDER_BOARD", item.Name);
            }
        }
    
        public int BusinessItemId
        {
            get { return _businessBehaviour.AppCell.ItemId; }
        }
    
        public bool IsMastered
        {
            get { return _businessBehaviour.IsMastered; }
        }
    
        /// <summary>
        /// True as soon as the dialog has loaded once; Dismiss does not reset it.
        /// </summary>
        public bool IsViewShown
        {
            get { return _orderBoardView != null; }
        }
    
        /// <summary>
        /// Reads through the active order with no null check, so it needs an active order.
        /// </summary>
        public string ItemRequirementString
        {
            get { return ActiveOrder.ItemRequirementsString; }
        }
    
        public GameObject SelectableObject
        {
            get { return _businessBehaviour.gameObject; }
        }
    
        public int BusinessSubcategory
        {
            get { return _businessBehaviour.BusinessSubcategory; }
        }
    
        public int BusinessPermit
        {
            get { return 1; }
        }
    
        /// <summary>
        /// Multiplies the configured revenue per tile by the cell item's tile count; with 25 per
        /// tile and 4 tiles, the result is 100.
        /// </summary>
        public int BusinessRevenue
        {
            get
            {
                int revenuePerTile  = GameContextModel<AppConstantsMessage, AppConstants>.Instance.RevenuePerTile;
                var item            = ItemFactory.LoadById<ICellBoardItem>(_businessBehaviour.GetCell().ItemId);
                int numberOfTiles = item.TileCount;
                return revenuePerTile * numberOfTiles;
            }
        }
    
        /// <summary>
        /// Builds the header file name from the subcategory; subcategory 3 gives
        /// "header_industry_3.png".
        /// </summary>
        public string HeaderImagePath
        {
            get { return "header_industry_" + BusinessSubcategory + ".png"; }
        }
    
        /// <summary>
        /// Delegates to the active order, so callers must have an active order; SpeedUpOrder also
        /// calls this for its upsell amount.
        /// </summary>
        public int SpeedUpCost(long? time)
        {
            return ActiveOrder.GetSpeedUpCost(time);
        }
    
        public int MasteryLevel
        {
            get { return _businessBehaviour.MasteryLevel; }
        }
    
        public int OrdersFulfilledThisLevel
        {
            get { return _businessBehaviour.OrdersFulfilledThisLevel; }
        }
    
        public int OrdersRequiredThisLevel
        {
            get { return _businessBehaviour.OrdersRequiredThisLevel; }
        }
    
        public int MissingItemsCost
        {
            get { return _businessBehaviour.BuyMissingItemsCost; }
        }
    
        public int MysteryCrateCount
        {
            get
            {
                return MysteryCrateHelper.NumMysteryCratesById(_businessBehaviour.GetCell().ItemId);
            }
        }
    
        /// <summary>
        /// Returns true as soon as one requirement controller is ready to craft, and false when the
        /// pool is empty.
        /// </summary>
        public bool HasReadyToMakeCraft()
        {
            for (int i = 0; i < _requirementViewControllerPool.Count; i++)
            {
                var code = _requirementViewControllerPool[i];
                if (code.ReadyToCraft)
                {
                    return true;
                }
            }
            return false;
        }
    
        public bool CanDeliverOrder()
        {
            return _businessBehaviour.CanDeliverOrder();
        }
    
        public bool CanDeliverPartialOrder()
        {
            return _businessBehaviour.CanDeliverPartialOrder();
        }
    
        /// <summary>
        /// Marks the order fulfilled for display only and redraws just the requirement entries;
        /// rewards are left unchanged.
        /// </summary>
        public void DisplayRequiredItemsAsFulfilled()
        {
            if (ActiveOrder != null)
            {
                ActiveOrder.FulfillForDisplayOnly();
                RefreshRequirementPool();
            }
        }
    
        /// <summary>
        /// Blocks input when the delivery animation starts; OnViewDismiss re-enables it after
        /// OnAnimationComplete dismisses the dialog.
        /// </summary>
        public void OnDeliverAnimationBegan()
        {
            SetInteractionEnabled(false);
        }
    
        /// <summary>
        /// Staggers each item's start by its index times the delay; with delay 0.1 and three items,
        /// they start at 0, 0.1 and 0.2. With an empty pool the callback is not called from here.
        /// </summary>
        public void AnimateRequiredItemsToBusiness(Transform target, float duration, float delay, Action callback)
        {
            _remainingItemAnimations            = 0;
            _requiredItemAnimationCompleteCallback = callback;
            var enumerator = _requirementViewControllerPool.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var orderBoardRequiredItemController = (OrderBoardRequiredItemViewController)enumerator.Current;
                // The counter is read before it is incremented, so it serves both as this item's
                // index for the delay and, once the loop ends, as the number of animations
                // started.
                orderBoardRequiredItemController.AnimateItemToBusiness(target, duration, delay * _remainingItemAnimations, new Action(OnRequiredItemAnimationComplete));
                _remainingItemAnimations++;
            }
        }
    
        /// <summary>
        /// Invokes the stored callback when the outstanding count reaches zero, that is, after the
        /// last item animation reports back.
        /// </summary>
        private void OnRequiredItemAnimationComplete()
        {
            _remainingItemAnimations--;
            if (_remainingItemAnimations <= 0 && _requiredItemAnimationCompleteCallback != null)
            {
                _requiredItemAnimationCompleteCallback.Invoke();
            }
        }
    
        /// <summary>
        /// Flies a star from the given rect to the HUD mastery star. If that HUD object is not
        /// registered, nothing is shown and the callback is not invoked.
        /// </summary>
        public void ShowFlyingObject(RectTransform startTransform, float duration, Action callback)
        {
            RectTransform masteryStar = Registry<RectTransform>.Instance.NamedObject("HUD_MASTERY_STAR_IMAGE");
            if (masteryStar != null)
            {
                var config = new FlyingObjectConfig()
                {
                    prefabName          = "OrderBoardMasteryStarFlyingObject",
                    startWorldPosition  = startTransform.position,
                    targetWorldPosition = masteryStar.position,
                    startSize           = (Vector3)startTransform.sizeDelta,
                    targetSize          = (Vector3)masteryStar.sizeDelta,
                    duration            = duration,
                    completionCallback  = callback
                };
                FlyingObjectViewController.Present(new FlyingObjectViewController(config));
            }
        }
    
        public void OnAnimationComplete(bool didDeliverPartialOrder)
        {
            // This adds the stars reward to a copy of the order's reward list, so the
            // floating text shows stars together with the order's other rewards.
            List<IReward> rewards = new List<IReward>(ActiveOrder.Rewards);
            if (_businessBehaviour.BusinessModel.StarsEarnedForOrder > 0)
            {
                rewards.Add(new AppStarsReward(_businessBehaviour.BusinessModel.StarsEarnedForOrder));
            }
            new GameActionShowFloatingTextFlyingObjects(rewards, _businessBehaviour.transform.position, 0.5f, ViewPresentation.Immediate).Execute();
            // After the floating text, the delivery path is chosen by the flag, and the dialog is
            // dismissed either way, even when a partial delivery fails.
            if (didDeliverPartialOrder)
            {
                DeliverPartialOrder();
            }
            else
            {
                DeliverOrder();
            }
            Dismiss();
        }
    
        /// <summary>
        /// Blocking input presents one above-UI touch-eating overlay; the null check stops a second
        /// overlay being stacked. Enabling dismisses the overlay and clears the reference. The
        /// view's own controls are switched in both cases.
        /// </summary>
        private void SetInteractionEnabled(bool enabled)
        {
            if (enabled)
            {
                if (_touchEatingViewController != null)
                {
                    _touchEatingViewController.Dismiss();
                    _touchEatingViewController = null;
                }
            }
            else if (_touchEatingViewController == null)
            {
                _touchEatingViewController = new TouchEatingViewController(TouchEatingViewController.Type.AboveUI, 0.0f, null);
                TouchEatingViewController.Present(_touchEatingViewController);
            }
            if (_orderBoardView != null)
            {
                _orderBoardView.SetInteractionEnabled(enabled);
            }
        }
    
        /// <summary>
        /// Discards the order through the business and redraws, so the next order or the discard
        /// cooldown appears.
        /// </summary>
        private void OnDiscardConfirmed()
        {
            _businessBehaviour.DiscardOrder();
            Refresh();
        }
    
        public void OnDiscardCooldownComplete()
        {
            Refresh();
        }
    
        /// <summary>
        /// Navigates by selecting the next business's object, which leaves this dialog to the
        /// selection system. The right-arrow tap is logged only when such a business exists.
        /// </summary>
        public void MoveToNextBusiness()
        {
            BusinessCellBehaviour nextBusiness = _businessBehaviour.GetNextBusiness();
            if (nextBusiness != null)
            {
                Singleton<SelectionManager>.Instance.SelectObject(nextBusiness.gameObject);
                CoreLoopTrackUtils.LogCore("GameActions", "Tap", "Business", "Navigation Arrow", "Right", string.Empty, string.Empty);
            }
        }
    
        /// <summary>
        /// Works like MoveToNextBusiness but in the other direction, logging a left-arrow tap.
        /// </summary>
        public void MoveToPreviousBusiness()
        {
            BusinessCellBehaviour previousBusiness = _businessBehaviour.GetPreviousBusiness();
            if (previousBusiness != null)
            {
                Singleton<SelectionManager>.Instance.SelectObject(previousBusiness.gameObject);
                CoreLoopTrackUtils.LogCore("GameActions", "Tap", "Business", "Navigation Arrow", "Left", string.Empty, string.Empty);
            }
        }
    
        /// <summary>
        /// Opens a confirmation dialog whose confirm action discards the order and redraws the
        /// board.
        /// </summary>
        public void ShowDeleteConfirmDialog()
        {
            var viewController = new OrderBoardDeleteConfirmViewController(new Action(OnDiscardConfirmed));
            OrderBoardDeleteConfirmViewController.Present(viewController, ViewPresentation.Immediate);
        }
    
        public bool DeliverOrder()
        {
            return _businessBehaviour.DeliverOrder();
        }
    
        /// <summary>
        /// Checks before delivering; on failure the upsell path runs, and the return value tells
        /// the caller whether delivery happened.
        /// </summary>
        public bool DeliverPartialOrder()
        {
            bool canDeliverPartialOrder = CanDeliverPartialOrder();
            if (canDeliverPartialOrder)
            {
                _businessBehaviour.DeliverPartialOrder();
            }
            else
            {
                OnFailedToDeliverPartialOrder();
            }
            return canDeliverPartialOrder;
        }
    
        /// <summary>
        /// Offers the gem upsell only when the user cannot afford the missing-items cost in gems.
        /// </summary>
        public void OnFailedToDeliverPartialOrder()
        {
            if (!Belsavel.Currency.LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(_businessBehaviour.BuyMissingItemsCost, Belsavel.Currency.CurrencyType.Gems))
            {
                Singleton<AppUpsellManager>.Instance.DisplayGemUpsellWithCellReselect(_businessBehaviour.BuyMissingItemsCost, _businessBehaviour.CellId, null, null);
            }
        }
    
        /// <summary>
        /// If the speed-up fails and the user cannot afford the gem cost for this time, the upsell
        /// is shown. The board is refreshed whether or not the speed-up succeeded.
        /// </summary>
        public void SpeedUpOrder(long? time)
        {
            if (!_businessBehaviour.SpeedUpOrder(time))
            {
                if (!Belsavel.Currency.LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(SpeedUpCost(time), Belsavel.Currency.CurrencyType.Gems))
                {
                    Singleton<AppUpsellManager>.Instance.DisplayGemUpsellWithCellReselect(SpeedUpCost(time), _businessBehaviour.CellId, null, null);
                }
            }
            Refresh();
        }
    
        public void ShowTooltipForView(RectTransform view, AppOrderRequiredItem requiredItem)
        {
            OrderBoardItemTooltipViewController.Present(new OrderBoardItemTooltipViewController(view, requiredItem, this));
        }
    
        /// <summary>
        /// Suspends this business's dialog through the crafting navigation manager before jumping
        /// to the source of the required item.
        /// </summary>
        public void OnNavigateToSourceBuilding(int itemId)
        {
            Cell cell = Belsavel.CellBoard.Cell.GetCellWithCellId(_businessBehaviour.CellId);
            if (cell != null)
            {
                Singleton<CraftingNavigationManager>.Instance.SuspendDialog(cell.gameObject);
            }
    
            IAppItem itemToNavigate = ItemFactory.LoadById<IAppItem>(itemId);
            // Craft items go to the entity that produces them, and base goods go to a raw goods
            // slot with the Idle preference. Any other item gets no navigation after the dialog is
            // suspended.
            if (itemToNavigate.IsCraft)
            {
                GameActionGoToCraftEntityForProduct action = new GameActionGoToCraftEntityForProduct(itemId, true);
                action.Execute();
            }
            else if (itemToNavigate.IsBaseGoods)
            {
                GameActionGoToBestRawGoodsSlot action = new GameActionGoToBestRawGoodsSlot(GameActionGoToBestRawGoodsSlot.SelectionPreference.Idle, true, false);
                action.Execute();
            }
        }
    }
}
