/*
 * Runs the needed-parts dialog: it lists the missing parts, offers to buy all of them with gems
 * and then runs a caller-supplied action. Present queues ShowView on the presentation manager,
 * which creates the dialog, pushes the currency HUD and configures the view. When the dialog
 * begins showing, the view hands its parts container back to the controller, which refreshes a
 * pool of item controllers, one per needed part. Dismissal pops the HUD state, removes ShowView
 * from the presentation queue and clears the view reference, after which CloseDialog can no longer
 * be used.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Currency;
using Belsavel.Items;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using UnityEngine;

namespace Belsavel.Game {
    /// <summary>
    /// Dialog component that forwards button taps to its controller and starts filling in the part
    /// items when it is shown.
    /// </summary>
    public class NeedPartsView : MonoBehaviour, IViewEventSubscriber, IViewShowBeginSubscriber {

        [SerializeField]
        FontController _buyAllButtonText;

        [SerializeField]
        FontController _buyAllCostText;

        [SerializeField]
        RectTransform _partsContainer;

        private NeedPartsViewController _controller;

        void Awake() {
            // Registers for show and hide events so that OnViewShowBegin is delivered; the
            // matching Unsubscribe is in OnDestroy.
            this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
        }

        void OnDestroy() {
            GetComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        /// <summary>
        /// ShowView calls this before dialog.Show(). OnViewShowBegin and the tap handlers depend on
        /// that order because they use _controller.
        /// </summary>
        public void Configure(NeedPartsViewController data, string buttonTitle) {
            _controller = data;
            _buyAllButtonText.text = buttonTitle;
            // The cost label is computed once per call; RefreshView calls Configure again to
            // update it.
            _buyAllCostText.text = String.Format("{0}", Currency.LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_controller.BuyAllCost));
        }

        public void OnViewShowBegin(GameObject view) {
            _controller.InitializeItemViews(_partsContainer);
        }

        public void OnBuyAllTapped() {
            _controller.OnBuyAll();
        }

        public void OnRepairTapped() {
            _controller.OnRepair();
        }

        public void OnCloseTapped() {
            _controller.CloseDialog();
        }
    }

    public class NeedPartsViewController : ICraftNavigationSubscriber, IViewControllerPoolDelegate<PartsNeededItemViewController>, IViewEventSubscriber, IViewDismissSubscriber {
        private NeedPartsView _view;

        private int _targetIdForTracking;
        private int _trackingSource;
        private List<ConstructablePart> _neededParts;
        private Action _actionCallback;
        /// <summary>
        /// Passed to the gem upsell shown when the player cannot afford Buy All; it defaults to 0.
        /// </summary>
        private ulong _gemPurchaseReselectCellId = 0;
        private string _actionButtonTitle;

        /// <summary>
        /// Set by InitializeItemViews. MakePoolableViewController parents new item views under it,
        /// so the pool must not build items before it is set.
        /// </summary>
        private RectTransform _partsContainer;

        private ViewControllerPool<PartsNeededItemViewController> _partsNeededViewControllerPool;

        private ICraftNavigationSubscriber _craftNavigationSubscriber;

        public NeedPartsViewController(List<ConstructablePart> partsList, int targetIdForTracking, int trackingSource,  Action actionCallback, string actionString, ICraftNavigationSubscriber subscriber = null, ulong gemPurchaseReselectCellId = 0)
        {
            _neededParts             = partsList;
            _targetIdForTracking     = targetIdForTracking;
            _trackingSource          = trackingSource;
            _actionCallback          = actionCallback;
            _actionButtonTitle       = actionString;
            // The controller is the pool's delegate: the pool takes its size from PoolCount and
            // builds or rebinds items through the two pool methods below.
            _partsNeededViewControllerPool = new ViewControllerPool<PartsNeededItemViewController>(this);
            _craftNavigationSubscriber     = subscriber;
            _gemPurchaseReselectCellId     = gemPurchaseReselectCellId;
        }

        public int BuyAllCost {
            get {
                return GetCraftPerformCost();
            }
        }

        public static void Present(NeedPartsViewController controller, ViewPresentation type) {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        private void ShowView() {
            MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>("NeedPartsDialog", delegate(Dialog dialog) {
                Singleton<HUDStack>.Instance.Push(HUDStack.State.Currency);
                _view = dialog.GetComponent<NeedPartsView>();
                _view.Configure(this, _actionButtonTitle);
                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                dialog.SubscribeToViewEvents(this);
                dialog.Show();
            });
        }

        /// <summary>
        /// Rebinds the pooled items to the current parts list and rewrites the labels, including
        /// the recomputed Buy All cost.
        /// </summary>
        private void RefreshView()
        {
            _partsNeededViewControllerPool.Refresh();
            _view.Configure(this, _actionButtonTitle);
        }

        public void OnViewDismiss(GameObject view) {
            Singleton<HUDStack>.Instance.Remove(HUDStack.State.Currency);
            // Undoes the HUD push and the presentation-queue entry made when the dialog was shown.
            Singleton<ViewPresentationManager>.Instance.Remove(this.ShowView);
            _view = null;
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }

        public PartsNeededItemViewController MakePoolableViewController(int index) {
            PartsNeededItemViewController partItem = new PartsNeededItemViewController(_partsContainer.gameObject, _neededParts[index], "PartsNeededItemCell", this);
            return partItem;
        }

        public void ConfigurePoolableViewController(PartsNeededItemViewController viewController, int index) {
            viewController.Part = _neededParts[index];
        }

        public int PoolCount {
            get {
                return _neededParts.Count;
            }
        }

        public void OnNavigateToSourceBuilding(int itemId)
        {
            // The subscriber is cleared after forwarding, so navigation is passed on at most once.
            CloseDialog();
            if(_craftNavigationSubscriber != null) {
                _craftNavigationSubscriber.OnNavigateToSourceBuilding(itemId);
                _craftNavigationSubscriber = null;
            }        
        }

        public void InitializeItemViews(RectTransform partsContainer)
        {
            _partsContainer = partsContainer;
            _partsNeededViewControllerPool.Refresh();
        }

        public void CloseDialog() {
            _view.GetComponent<Dialog>().Hide();
        }

        /// <summary>
        /// Sums each part's BuyNowFavorCost; for parts costing 5 and 12, the Buy All price is 17
        /// gems. An empty list costs 0.
        /// </summary>
        public int GetCraftPerformCost() {
            int cost = 0;
            foreach (ConstructablePart part in _neededParts)
                cost += part.BuyNowFavorCost;
            return cost;
        }

        public void OnBuyAll() {
            int cost = GetCraftPerformCost();
            bool enoughCoins = LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(cost, CurrencyType.GEMS);
                   
            if (enoughCoins)
            {
                // Spending is checked again here. If it fails, nothing is granted, no event is
                // sent and the dialog stays open.
                if (LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(cost, CurrencyType.GEMS))
                {

                    // itemIds and quantities are parallel lists: entry k of each describes the
                    // same purchased item, across all parts in order.
                    BuyAllItemsChangeEventMessage e = new BuyAllItemsChangeEventMessage(_trackingSource);
                    e.targetItemId = _targetIdForTracking;
                    e.itemIds = new List<int>();
                    e.quantities = new List<int>();

                    foreach (ConstructablePart part in _neededParts)
                    {
                        foreach (IItem item in part.PurchaseItemList)
                        {
                            e.itemIds.Add(item.ItemId);
                            e.quantities.Add(item.Quantity);
                        }
                        part.GrantAll();
                    }
                    Singleton<ChangeEventController>.Instance.AddChangeEvent(e);

                    // After a successful purchase, the caller's action runs and the dialog closes,
                    // the same as tapping Repair.
                    OnRepair();
                }
            }
            
            else
            {
                // Without enough gems, the gem upsell is shown for the full cost, with CloseDialog
                // passed as its last argument.
                Singleton<AppUpsellManager>.Instance.DisplayGemUpsellWithCellReselect(cost, _gemPurchaseReselectCellId, null, CloseDialog);
            }
        }

        public void OnRepair() {
            // The callback runs before the dialog is hidden, while _view is still set.
            _actionCallback();
            CloseDialog();
        }
    }
}
