/*
 * Runs the expansion slider for the selected AppExpansionSignBehaviour. Configure switches signs,
 * turning off the previous sign's preview and turning on the new one's. Present loads the
 * "ExpansionSlider" view through the "HUDViewManager", configures AppExpansionView with this
 * controller, logs the tap, and shows the view. Lock state comes from comparing the global
 * population and city hall level against the sign's requirements. While unlocked, a
 * ViewControllerPool fills PartContainer with one PartsNeededItemViewController per expansion
 * item. OnViewDismiss clears the pool, turns off the preview and releases the view.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Currency;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.GameModes;
using Belsavel.InputHandling;
using Belsavel.Items;
using Belsavel.UI;
using UnityEngine;
namespace Belsavel.Expansion
{
    public class AppExpansionViewController : IContextualCellViewController, IConfigurable<MonoBehaviour>, IViewControllerPoolDelegate<PartsNeededItemViewController>, IViewEventSubscriber, IViewDismissSubscriber
    {
        private ReusableView _reusableSliderView;
        private AppExpansionView _expansionView;
        private ViewControllerPool<PartsNeededItemViewController> _partsNeededViewControllerPool;
        private AppExpansionSignBehaviour _expansionSignBehaviour;
        private ViewLoadRequest _viewLoadRequest = new ViewLoadRequest();

        public AppExpansionViewController()
        {
            // The pool calls back into this controller to get its count and to create and
            // configure item controllers.
            _partsNeededViewControllerPool = new ViewControllerPool<PartsNeededItemViewController>(this);
        }

        #region IContextualCellViewController Methods
        public void Present()
        {
            ShowView();
        }

        public void Dismiss()
        {
            // Cancels a load that may still be in flight, then hides the view if it is already
            // present.
            _viewLoadRequest.Cancel();
            if (_reusableSliderView != null)
            {
                _reusableSliderView.Hide();
            }
        }

        public void Configure(MonoBehaviour data)
        {
            // Turns off the old sign's preview, so only one sign is previewed when the selection
            // moves while the slider is open.
            if (_expansionSignBehaviour != null)
            {
                _expansionSignBehaviour.ShowPreview(false);
            }
            _expansionSignBehaviour = (AppExpansionSignBehaviour)data;
            _expansionSignBehaviour.ShowPreview(true);

            if (_reusableSliderView != null)
            {
                // When the slider is already open, it is redrawn for the new sign. Otherwise the
                // load callback in ShowView does this.
                Refresh();
            }
        }

        #endregion

        #region IViewDismissSubscriber

        public void OnViewDismiss(GameObject view)
        {
            // Pooled items are released together with the view whose PartContainer holds them.
            _partsNeededViewControllerPool.Clear();
            if (_expansionSignBehaviour != null)
            {
                _expansionSignBehaviour.ShowPreview(false);
            }

            // This subscription exists only after the load callback, so the view reference is set
            // here.
            _reusableSliderView.UnsubscribeToViewEvents(this);
            _reusableSliderView = null;
            _expansionView = null;
        }

        #endregion

        private void ShowView()
        {
            _viewLoadRequest = ViewManagerRegistry.NamedViewManager("HUDViewManager")
                                                  .ReuseOrCreate<ReusableView>("ExpansionSlider", (reusableView) =>
                                                  {
                                                      _reusableSliderView = reusableView;
                                                      _expansionView = reusableView.GetComponent<AppExpansionView>();
                                                      // The sign is reset and previewed before Configure,
                                                      // because the view reads lock state and costs from
                                                      // it. The parts list is not filled here;
                                                      // AppExpansionView's OnViewShowBegin triggers it
                                                      // once Show runs.
                                                      _expansionSignBehaviour.Reset();
                                                      _expansionSignBehaviour.ShowPreview(true);
                                                      _expansionView.Configure(this);

                                                      // The label sent with the tap event depends on
                                                      // whether the expansion is locked.
                                                      string parts = (!IsLocked ? "Expansion Parts UI" : "Expansion Locked");

                                                      CoreLoopTrackUtils.LogCore("GameActions", "Tap", "Expansion", parts, _expansionSignBehaviour.ExpansionId.ToString(),
                                                                                 string.Empty, string.Empty);

                                                      // dismiss when back button command is presented
                                                      _expansionView.GetOrAddComponent<AndroidBackDefaultHideBehavior>();

                                                      // Subscribing before Show means OnViewDismiss
                                                      // reaches this controller when the view is
                                                      // dismissed.
                                                      _reusableSliderView.SubscribeToViewEvents(this);
                                                      _reusableSliderView.Show();
                                                  });
        }

        /// <summary>
        /// Used only while a view exists, so _expansionView must be non-null; both callers check
        /// _reusableSliderView first.
        /// </summary>
        private void Refresh()
        {
            _expansionSignBehaviour.Reset();
            _expansionView.Configure(this);
            RefreshPartsNeededViewControllers();
        }

        #region IViewControllerPoolDelegate

        /// <summary>
        /// index runs from 0 to PoolCount - 1 over ExpansionItems. Each item view is created under
        /// the current view's PartContainer.
        /// </summary>
        public PartsNeededItemViewController MakePoolableViewController(int index)
        {
            PartsNeededItemViewController p = new PartsNeededItemViewController(_expansionView.PartContainer,
                                                                                _expansionSignBehaviour.ExpansionItems[index],
                                                                                "PartsNeededItemNoButtonsCell");
            return p;
        }

        /// <summary>
        /// A reused controller is pointed at the part for its new index.
        /// </summary>
        public void ConfigurePoolableViewController(PartsNeededItemViewController viewController, int index)
        {
            viewController.Part = _expansionSignBehaviour.ExpansionItems[index];
        }

        /// <summary>
        /// A locked expansion reports 0, so the pool builds no items. For example, an unlocked
        /// expansion with 4 items reports 4.
        /// </summary>
        public int PoolCount { get { return IsLocked ? 0 : _expansionSignBehaviour.ExpansionItems.Count; } }

        public void RefreshPartsNeededViewControllers()
        {
            _partsNeededViewControllerPool.Refresh();
        }

        #endregion

        //==============================================================================
        // LockState
        //==============================================================================
        public bool IsLocked { get { return !MeetsPopulationRequirement || !MeetsCityHallLevelRequirement; } }

        /// <summary>
        /// The comparison is greater-or-equal, so a population of exactly 500 meets a requirement
        /// of 500. Failing this check or the city hall check makes IsLocked true.
        /// </summary>
        public bool MeetsPopulationRequirement
        {
            get
            {
                return GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.Population.TotalValue >= RequiredPopulation;
            }
        }

        public bool MeetsCityHallLevelRequirement
        {
            get
            {
                return GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel >= RequiredCityHallLevel;
            }
        }

        public bool IsCityHallReadyToUpgrade
        {
            get
            {
                // Used only by the view, to choose between the check mark and the upgrade button.
                return GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.IsCityHallReadyToUpgrade();
            }
        }

        public int RequiredPopulation { get { return _expansionSignBehaviour.RequiredPopulation; } }
        public int RequiredCityHallLevel { get { return _expansionSignBehaviour.RequiredCityHallLevel; } }

        /// <summary>
        /// The same string-table key is used for every expansion.
        /// </summary>
        public string ExpansionTitle { get { return GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("EXPANSION_SLIDER:HEADER"); } }

        //==============================================================================
        // BuyAll/Expand
        //==============================================================================
        public int BuyAllCost { get { return _expansionSignBehaviour.BuyAllMissingPartsFavorCost; } }
        /// <summary>
        /// A buy-all cost of 0 sends the view to the expand-now layout.
        /// </summary>
        public bool NeedsParts { get { return BuyAllCost > 0; } }
        public bool AllPartsUnlocked { get { return _expansionSignBehaviour.ExpansionItems.AllPartsUnlocked; } }
        public bool NeedsOnlyCurrency { get { return _expansionSignBehaviour.ExpansionItems.NeedsOnlyCurrency; } }

        public void OnBuyAllTapped()
        {
            // A successful purchase redraws the slider. If the purchase fails and the user cannot
            // afford the Favor cost, a gem upsell opens with HandleGemPurchase as its callback. If
            // the purchase fails but the cost is affordable, nothing happens.
            if (_expansionSignBehaviour.BuyMissingParts())
            {
                Refresh();
            }
            else
            {
                if (!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(BuyAllCost, CurrencyType.Favor))
                {
                    AppUpsellManager.Instance.DisplayGemUpsell(BuyAllCost, null, new System.Action(HandleGemPurchase));
                }
            }
        }

        public void HandleGemPurchase()
        {
            // Finds the live expansion object by its id and selects its sign through
            // SelectionManager.
            GameObject go = (GameObject)BoardExpansionFeature.GetActiveExpansionWithExpansionId(_expansionSignBehaviour.ExpansionId);
            AppExpansionSignBehaviour b = go.GetComponentInChildren<AppExpansionSignBehaviour>();
            SelectionManager.Instance.SelectObject(b.gameObject);
        }

        public void OnExpandTapped()
        {
            // The slider is dismissed before the expansion starts.
            Dismiss();
            _expansionSignBehaviour.StartExpansion();
        }

        public void OnInfoTapped()
        {
            PartsInfoViewController.Present(new PartsInfoViewController(), ViewPresentation.Immediate);
        }

        public void OnCityHallUpgradeTapped()
        {
            // Navigates to the city hall, then closes the slider.
            new GameActionGoToCityHall().Execute();
            Dismiss();
        }
    }
}
