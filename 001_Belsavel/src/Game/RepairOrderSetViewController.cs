/*
 * Drives the repair order set dialog for one board cell, identified by its cell id. ShowView
 * reuses or creates the dialog, selects the cell's active stage, configures the view and
 * subscribes to its events. Refresh then rebinds the view and both pools, or dismisses the dialog
 * when the set is missing or complete. Sorted stage and order lists are built lazily from the
 * cell's entity and feed two view controller pools through the pool delegate interfaces; the order
 * list depends on the selected index held by the view's ElementSelector. Dismissal clears the
 * caches, the subscriptions and the view reference so that the controller can be shown again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Crafting;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using Belsavel.GlobalCraftQueue;

namespace Belsavel.Game
{
    /// <summary>
    /// Repair order set view controller.
    /// </summary>
    public class RepairOrderSetViewController : IRepairOrderSetViewDelegate, 
    IViewControllerPoolDelegate<RepairOrderSetOrderViewController>,
    IViewControllerPoolDelegate<RepairOrderSetStageViewController>, 
    IViewEventSubscriber, IViewShowBeginSubscriber, IViewDismissSubscriber
    {
        // ***** Views *****
        private ReusableDialog _dialogView = null;
        /// <summary>
        /// Set in ShowView's callback and cleared in OnViewDismiss. ElementSelector and
        /// SelectedIndex go through it, so they only work while the dialog is shown.
        /// </summary>
        private RepairOrderSetView _orderSetView = null;
        
        // ***** View Controllers *****
        private ViewControllerPool<RepairOrderSetStageViewController> _stageViewControllerPool;
        /// <summary>
        /// Both pools are created once, in the constructor. Each is cleared whenever its matching
        /// list cache is invalidated.
        /// </summary>
        private ViewControllerPool<RepairOrderSetOrderViewController> _orderViewControllerPool;
        
        /// <summary>
        /// Looked up lazily from CellId. Setting it to null forces a fresh lookup.
        /// </summary>
        private AppCell _cachedCell;

        /// <summary>
        /// Lazy list caches: null means the list is rebuilt on its next access.
        /// </summary>
        private List<CellRepairOrderSetStageEntity> _visibleStages;
        private List<CellRepairOrderSetOrderEntity> _visibleOrders;
        
        public RepairOrderSetViewController(ulong cellId)
        {
            CellId = cellId;
            
            // Passing this makes the controller the delegate of each pool. The pools call back
            // into the explicit interface members below for their count, for creating views and
            // for rebinding reused views.
            _stageViewControllerPool = new ViewControllerPool<RepairOrderSetStageViewController>(this);
            _orderViewControllerPool = new ViewControllerPool<RepairOrderSetOrderViewController>(this);
        }
        
        #region IViewControllerPoolDelegate implementations

        /// <summary>
        /// Builds a stage view for the stage at index in the sorted list. The view must already be
        /// set, because StageContainer is read from it.
        /// </summary>
        RepairOrderSetStageViewController IViewControllerPoolDelegate<RepairOrderSetStageViewController>.MakePoolableViewController(int index)
        {
            return new RepairOrderSetStageViewController(
                this,
                _orderSetView.StageContainer,
                VisibleStages[index],
                index
            );
        }

        /// <summary>
        /// A reused view is rebound to whichever stage now sits at that index once the list has
        /// been rebuilt.
        /// </summary>
        void IViewControllerPoolDelegate<RepairOrderSetStageViewController>.ConfigurePoolableViewController(RepairOrderSetStageViewController viewController, int index)
        {
            viewController.StageEntity = VisibleStages[index];
        }

        int IViewControllerPoolDelegate<RepairOrderSetStageViewController>.PoolCount
        {
            get { return VisibleStages.Count; }
        }

        /// <summary>
        /// An order view takes the prefab name chosen from the current order count.
        /// </summary>
        RepairOrderSetOrderViewController IViewControllerPoolDelegate<RepairOrderSetOrderViewController>.MakePoolableViewController(int index)
        {
            return new RepairOrderSetOrderViewController(
                this,
                _orderSetView.OrderContainer,
                OrderPrefabName,
                VisibleOrders[index]
            );
        }

        void IViewControllerPoolDelegate<RepairOrderSetOrderViewController>.ConfigurePoolableViewController(RepairOrderSetOrderViewController viewController, int index)
        {
            viewController.OrderEntity = VisibleOrders[index];
            // The prefab name is reassigned on reuse because the order count, and with it the cell
            // size, can differ between stages.
            viewController.PrefabName = OrderPrefabName;
        }

        int IViewControllerPoolDelegate<RepairOrderSetOrderViewController>.PoolCount
        {
            // Reading this builds the order list from the selected stage, so a valid selection
            // must exist first.
            get { return VisibleOrders.Count; }
        }
        #endregion

        private ulong CellId { get; set; }

        private AppCell CachedCell
        {
            get
            {
                if (_cachedCell == null)
                {
                    // The as-cast gives null if the cell found is not an AppCell; in that case the
                    // lookup is repeated on the next access.
                    _cachedCell = Cell.GetCellWithCellId(CellId) as AppCell;
                }
                
                return _cachedCell;
            }

            set
            {
                _cachedCell = value;
            }
        }

        private List<CellRepairOrderSetStageEntity> VisibleStages
        {
            get
            {
                // When the cell has no repair order set entity, the list stays null and this
                // getter returns null.
                if(_visibleStages == null && CachedCell.RepairOrderSetEntity != null)
                {
                    _visibleStages = new List<CellRepairOrderSetStageEntity>();
                    foreach (var stageEntry in CachedCell.RepairOrderSetEntity.Stages)
                    {
                        CellRepairOrderSetStageEntity stageEntity = stageEntry.Value;
                        _visibleStages.Add(stageEntity);
                    }

                    // Sorting uses the entities' own comparison. The sorted order fixes the
                    // positions that SelectedIndex and the stage pool share.
                    _visibleStages.Sort();
                }
               
                return _visibleStages;
            }
            set { _visibleStages = value; }
        }

        private List<CellRepairOrderSetOrderEntity> VisibleOrders
        {
            get
            {
                // The list is built from whichever stage is selected at the time of first access.
                // InvalidateOrderCache must therefore run whenever the selection changes, or the
                // previous stage's orders remain.
                if(_visibleOrders == null)
                {
                    _visibleOrders = new List<CellRepairOrderSetOrderEntity>();

                    foreach (var orderEntry in SelectedStageEntity.Orders)
                    {
                        CellRepairOrderSetOrderEntity orderEntity = orderEntry.Value;
                        _visibleOrders.Add(orderEntity);
                    }

                    _visibleOrders.Sort();
                }

                return _visibleOrders;
            }
            set { _visibleOrders = value; }
        }

        private ElementSelector ElementSelector
        {
            get { return _orderSetView.ElementSelector; }
        }

        public int SelectedIndex
        {
            // The selection lives in the view's ElementSelector, not in this controller.
            get { return ElementSelector.SelectedIndex; }
            set { ElementSelector.SelectedIndex = value; }
        }

        private CellRepairOrderSetStageEntity SelectedStageEntity
        {
            get
            {
                // When ContainsIndex reports the index as absent, this returns null instead of
                // indexing into the list.
                if (!VisibleStages.ContainsIndex<CellRepairOrderSetStageEntity>(SelectedIndex))
                {
                    return null;
                }
                else
                {
                    return VisibleStages[SelectedIndex];
                }
            }
        }

        private string OrderPrefabName
        {
            get
            {
                // Example: 3 orders pick the large cell and 5 pick the small one. Zero orders also
                // pick the large cell, since 0 <= 4.
                int __ordersCount = (this as IViewControllerPoolDelegate<RepairOrderSetOrderViewController>).PoolCount;
                
                // Use the large cell for orders 1-4, the small cell for orders 5-6.
                if(__ordersCount <= 4)
                {
                    return "RepairOrderSetLargeOrderCell";
                }
                else
                {
                    return "RepairOrderSetSmallOrderCell";
                }
            }
        }

        #region State Transitions

        public static void Present(RepairOrderSetViewController controller, ViewPresentation type)
        {
            // ShowView is queued with the presentation manager rather than called directly.
            // OnViewDismiss removes the same ShowView entry.
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }
        
        public void ShowView()
        {
            MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableDialog>(
                "RepairOrderSetDialog",
                delegate(ReusableDialog reusableDialog)
                {
                    // Pushes the Currency HUD state; OnViewDismiss removes it, which keeps the
                    // push and the removal paired.
                    Singleton<HUDStack>.Instance.Push<HUDStack.State>(HUDStack.State.Currency);

                    _dialogView = reusableDialog;
                    _orderSetView = _dialogView.GetComponent<RepairOrderSetView>();
                    // Selects the active stage by its position in the sorted list. This has to
                    // happen before Configure reads the selected stage's flags.
                    SelectedIndex = VisibleStages.IndexOf(CachedCell.RepairOrderSetEntity.ActiveStage);

                    _orderSetView.Configure(this);

                    // Don't snapshot anything that is in us.
                    reusableDialog.GetOrAddComponent<SnapshotRemovalBehavior>();

                    // Ensure AND back closes the dialog
                    reusableDialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();

                    // Subscribe to dialog events.
                    reusableDialog.SubscribeToViewEvents(this);

                    reusableDialog.Show();
                }
            );

            CoreLoopTrackUtils.LogCore("GameActions", "Tap", "Bridge", CachedCell.ItemId.ToString(), String.Empty, String.Empty, String.Empty);
        }
        
        /// <summary>
        /// Refresh the view with the latest repair order set information
        /// </summary>
        private void Refresh()
        {
            // A null or completed set leaves nothing to show, so the dialog closes instead of
            // being reconfigured.
            if (CachedCell.RepairOrderSetEntity == null || CachedCell.RepairOrderSetEntity.IsComplete)
            {
                Dismiss();
            }
            else
            {
                _orderSetView.Configure(this);
                // The pools rebuild from the lazy lists, so any list that was invalidated
                // beforehand is regenerated here.
                _orderViewControllerPool.Refresh();
                _stageViewControllerPool.Refresh();                
            }            
        }

        private void Dismiss()
        {
            // The null check makes a second call do nothing once the dialog has been hidden.
            if (_dialogView != null)
            {
                _dialogView.Hide();
                _dialogView = null;
            }
        }
        #endregion
        
        #region IViewEventSubscriber implementation

        public void OnViewShowBegin(UnityEngine.GameObject view)
        {
            // Refreshing on every show makes the dialog reflect the cell's current state each time
            // it appears.
            Refresh();
        }

        public void OnViewDismiss(UnityEngine.GameObject view)
        {
            Singleton<HUDStack>.Instance.Remove<HUDStack.State>(HUDStack.State.Currency);

            // Clear the view presentation reactions
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            
            // Clear out the cache since the user may have changed the cell contents.
            InvalidateOrderCache();
            // Clearing both caches means the next show rebuilds the stages and orders from
            // scratch.
            InvalidateStageCache();
            
            // Un-subscribe to dialog events
            var reusableDialog = view.GetComponent<ReusableDialog>();
            reusableDialog.UnsubscribeToViewEvents(this);
            
            // Without the view, ElementSelector and SelectedIndex cannot be used until ShowView
            // runs again.
            _orderSetView = null;
        }
        #endregion
        
        #region IRepairOrderSetViewDelegate implementation

        public string ItemName
        {
            get { return CachedCell.RepairOrderSetEntity.RepairableItemName; }
        }

        public int OwnedRepeatableItemCount
        {
            get { return CachedCell.RepairOrderSetEntity.RepeatableItemOwnedCount; }
        }

        public int RepeatableItemFavorCost
        {
            get { return CachedCell.RepairOrderSetEntity.RepeatableItemFavorCost; }
        }

        public bool CanCompleteSelectedStage
        {
            // The selected-stage properties require a selected stage, because with none
            // SelectedStageEntity is null.
            get { return SelectedStageEntity.CanCompleteStage(); }
        }

        public int CompleteSelectedStageFavorCost
        {
            get { return SelectedStageEntity.FavorCost; }
        }

        public string RepeatableItemImagePath
        {
            get { return CachedCell.RepairOrderSetEntity.RepeatableItemImagePath; }
        }

        public bool IsSelectedStageLocked
        {
            get { return SelectedStageEntity.IsLocked; }
        }

        public bool IsSelectedStageComplete
        {
            get { return SelectedStageEntity.IsComplete; }
        }

        public bool IsRepeatableItemPurchaseEnabled
        {
            // Checks storage for a quantity of one, matching the single item that
            // OnRepeatableItemGemButtonPressed buys.
            get { return CachedCell.RepairOrderSetEntity.CanStoreRepeatableItem(1); }
        }

        public void RegisterSelectableElement(ISelectableElement element)
        {
            ElementSelector.SetupSelectionObject(element);
        }

        public void UnregisterSelectableElement(ISelectableElement element)
        {
            ElementSelector.CleanupSelectionObject(element);
        }

        public void OnInfoButtonPressed()
        {
            RepairOrderSetInfoViewController.Present(new RepairOrderSetInfoViewController(CachedCell, false), ViewPresentation.Immediate);
        }

        public void OnDeliverButtonPressed(CellRepairOrderSetOrderEntity orderEntity)
        {
            CoreLoopTrackUtils.LogCore("GameActions", "Tap", "Bridge", "Deliver", CachedCell.ItemId.ToString(), orderEntity.RequiredItemId.ToString(), String.Empty);

            // The view refreshes only after a successful delivery; a failed Deliver leaves it
            // unchanged.
            if(orderEntity.Deliver())
            {
                Refresh();
            }
        }

        public void OnDeliverGemButtonPressed(CellRepairOrderSetOrderEntity orderEntity)
        {
            CoreLoopTrackUtils.LogCore("GameActions", "Tap", "Bridge", "Buy Gems One Item", CachedCell.ItemId.ToString(), orderEntity.RequiredItemId.ToString(), String.Empty);
            
            // If the favor delivery fails, the gem upsell opens for this order's cost. Its
            // completion callback invalidates the caches and refreshes the view.
            if(orderEntity.DeliverWithFavor())
            {
                Refresh();
                return;
            }
            else
            {
                AppUpsellManager.Instance.DisplayGemUpsell(orderEntity.FavorCost, orderEntity.RequiredItemId, this.OnGemUpsellComplete);
            }
        }

        public void OnMakeButtonPressed(CellRepairOrderSetOrderEntity orderEntity)
        {
            CoreLoopTrackUtils.LogCore("GameActions", "Tap", "Bridge", "Make", CachedCell.ItemId.ToString(), orderEntity.RequiredItemId.ToString(), String.Empty);

            // The true flag here, against false in OnCollectButtonPressed, is the only difference
            // between the two actions. Both then close this dialog.
            GameActionGoToCraftEntityForProduct __action = new GameActionGoToCraftEntityForProduct(orderEntity.RequiredItemId, true);
            __action.Execute();

            Dismiss();
        }

        public void OnCollectButtonPressed(CellRepairOrderSetOrderEntity orderEntity)
        {
            CoreLoopTrackUtils.LogCore("GameActions", "Tap", "Bridge", "Collect", CachedCell.ItemId.ToString(), orderEntity.RequiredItemId.ToString(), String.Empty);
            
            GameActionGoToCraftEntityForProduct __action = new GameActionGoToCraftEntityForProduct(orderEntity.RequiredItemId, false);
            __action.Execute();
            
            Dismiss();
        }

        public void OnCompleteStageButtonPressed()
        {
            CoreLoopTrackUtils.LogCore("GameActions", "Tap", "Bridge", "Complete Stage", CachedCell.ItemId.ToString(), SelectedIndex.ToString(), String.Empty);

            // The check is repeated at press time instead of relying on the button visibility that
            // Configure set earlier.
            if (SelectedStageEntity.CanCompleteStage())
            {
                // The completion method runs only when the animation's action fires, and it is
                // followed by OnStageComplete.
                ShowCompleteStageAnimation(SelectedStageEntity.CompleteStage);
            }
        }

        public void OnCompleteStageGemButtonPressed()
        {
            CoreLoopTrackUtils.LogCore("GameActions", "Tap", "Bridge", "Buy Gems All", CachedCell.ItemId.ToString(), SelectedIndex.ToString(), String.Empty);

            if(SelectedStageEntity.CanCompleteStageWithFavor())
            {
                ShowCompleteStageAnimation(SelectedStageEntity.CompleteStageWithFavor);
            }
            else
            {
                // The upsell is given the stage's full favor cost and its repairable item id.
                AppUpsellManager.Instance.DisplayGemUpsell(SelectedStageEntity.FavorCost, SelectedStageEntity.RepairableItemId, this.OnGemUpsellComplete);
            }
        }

        public void OnRepeatableItemGemButtonPressed()
        {
            CoreLoopTrackUtils.LogCore("GameActions", "Tap", "Bridge", "Buy Gems One Doober", CachedCell.ItemId.ToString(), String.Empty, String.Empty);

            // A false result from BuyRepeatableItem opens the upsell for the cost of one item; a
            // true result refreshes the counts.
            if(!SelectedStageEntity.BuyRepeatableItem(1))
            {
                AppUpsellManager.Instance.DisplayGemUpsell(CachedCell.RepairOrderSetEntity.RepeatableItemFavorCost, CachedCell.RepairOrderSetEntity.RepeatableItemId, this.OnGemUpsellComplete);
            }
            else
            {
                Refresh();
            }
        }

        public void OnCloseButtonPressed()
        {
            Dismiss();
        }
        
        public void OnStageTapped(int stageIndex)
        {
            CoreLoopTrackUtils.LogCore("GameActions", "View", "Bridge", CachedCell.ItemId.ToString(), stageIndex.ToString(), String.Empty, String.Empty);

            // The order cache must be invalidated before the selection changes, so that the next
            // access rebuilds the orders for the tapped stage.
            InvalidateOrderCache();
            ElementSelector.SelectElement(stageIndex, true);
            Refresh();
        }

        #endregion

        /// <summary>
        /// Shows the Stage Complete Animation
        /// </summary>
        private void ShowCompleteStageAnimation(Func<bool> callback)
        {
            // Wraps the completion so that it and the advance to the next stage run together when
            // the animation controller invokes the action. The bool returned by callback is
            // ignored.
            Action action = delegate
            {
                callback();
                OnStageComplete();
            };
            
            RepairOrderSetStageCompleteViewController.Present(new RepairOrderSetStageCompleteViewController(SelectedStageEntity.StageId, action), ViewPresentation.Immediate);
        }

        private void OnStageComplete()
        {
            InvalidateOrderCache();

            // Example: with 3 stages, completing index 1 moves the selection to 2. After index 2,
            // the last stage, the selection stays and Refresh dismisses the dialog if the set is
            // complete.
            if (SelectedIndex + 1 < VisibleStages.Count)
            {
                // Always automatically select the next stage after a complete.
                ElementSelector.SelectElement(SelectedIndex + 1, true);
            }

            Refresh();
        }

        private void OnGemUpsellComplete()
        {
            // Upsell may have bought an order or stage, clean up caches
            InvalidateOrderCache();
            InvalidateStageCache();
            // Nulling the cell forces a fresh lookup by CellId on the next access, which in turn
            // rebuilds both lists from the new entity.
            CachedCell = null;
            
            Refresh();
        }

        private void InvalidateOrderCache()
        {
            VisibleOrders = null;
            // Clearing the pool as well stops reused views from staying bound to indices of the
            // discarded list.
            _orderViewControllerPool.Clear();
        }

        private void InvalidateStageCache()
        {
            VisibleStages = null;
            // Invalidates the stage list and its pool in the same way as the orders above.
            _stageViewControllerPool.Clear();
        }
    }
}
