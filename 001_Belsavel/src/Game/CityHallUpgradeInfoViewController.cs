/*
 * Presents the city hall upgrade info dialog, supplies its requirement numbers and carries out its
 * navigation buttons. ShowView pauses and displays a snapshot of the main canvas, pushes a hidden
 * HUD state and reuses or creates the dialog. Dismiss hides the dialog, and OnViewDismiss then
 * pops that HUD state, unregisters from the presentation manager and drops the event subscription.
 * Each navigation runs the optional callback, dismisses and only then starts its game action.
 */
using System;
using Belsavel.Game.Items;
using Belsavel.UI;
using Belsavel.Items;
using static Belsavel.UI.Snapshotter;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Game
{
    public class CityHallUpgradeInfoViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        CityHallUpgradeInfoView _cityHallView = null;
        private CityHallCellBehaviour _cellBehaviour = null;

        /// <summary>
        /// Optional callback, run before either navigation button dismisses the dialog.
        /// </summary>
        private Action _actionCallback;

        public CityHallUpgradeInfoViewController(CityHallCellBehaviour cellBehaviour, Action actionTakenCallback = null)
        {
            _cellBehaviour = cellBehaviour;
            _actionCallback = actionTakenCallback;
        }

        public static void Present(CityHallUpgradeInfoViewController controller, ViewPresentation type)
        {
            Singleton<ViewPresentationManager>.Instance.PushUnique<CityHallUpgradeInfoViewController>(controller.ShowView, type);
        }

        private void ShowView()
        {
            // The canvas snapshot is taken before the dialog is created, and
            // SnapshotRemovalBehavior is attached to the dialog below.
            MainCanvasSnapshotter.PauseAndDisplay();
            ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableDialog>("CityHallUpgradeInfoDialog", (reusable) => {

                // Each show pushes a hidden HUD state that OnViewDismiss removes, keeping the HUD
                // stack balanced.
                Singleton<HUDStack>.Instance.Push(HUDStack.State.Hidden);
                _cityHallView = reusable.GetComponent<CityHallUpgradeInfoView>();
                _cityHallView.Configure(this);
                reusable.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                reusable.GetOrAddComponent<SnapshotRemovalBehavior>();

                reusable.SubscribeToViewEvents(this);
                reusable.Show();
            });
        }

        /// <summary>
        /// Clearing the view reference makes a second call do nothing; hiding the dialog is what
        /// leads to OnViewDismiss.
        /// </summary>
        public void Dismiss()
        {
            if(_cityHallView != null) {
                _cityHallView.GetComponent<ReusableDialog>().Hide();
                _cityHallView = null;
            }

        }

        public void OnViewDismiss(GameObject view)
        {
            Singleton<HUDStack>.Instance.Remove(HUDStack.State.Hidden);
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            view.GetComponent<ReusableDialog>().UnsubscribeToViewEvents(this);
        }

        public int Population
        {
            get
            {
                return GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.Population.TotalValue;
            }
        }

        /// <summary>
        /// Falls back to 0 when the controller was built without a cell behaviour.
        /// </summary>
        public int PopulationRequirement
        {
            get
            {
                if (_cellBehaviour == null)
                {
                    return 0;
                }
                return _cellBehaviour.PopulationRequirement;
            }
        }

        public float PopulationProgress
        {
            get
            {
                return AppItemSummariesExtensions.GetPopulationProgressToNextLevel();
            }
        }

        public int Mastery
        {
            get
            {
                return AppItemSummariesExtensions.GetCurrentMastery(true);
            }
        }

        /// <summary>
        /// Falls back to 0 when there is no cell behaviour, just like PopulationRequirement.
        /// </summary>
        public int MasteryRequirement
        {
            get
            {
                if (_cellBehaviour == null)
                {
                    return 0;
                }
                return _cellBehaviour.MasteryRequirement;
            }
        }

        public float MasteryProgress
        {
            get
            {
                return AppItemSummariesExtensions.GetMasteryProgressToNextLevel(true);
            }
        }

        /// <summary>
        /// Order: callback, then dismiss, then highlight the House category in the market.
        /// </summary>
        public void NavigateToHousesInMarket()
        {
            if (_actionCallback != null)
            {
                _actionCallback();
            }

            Dismiss();

            // House category with subcategory 0, turned into the market's display index for the
            // highlight action.
            AppCategoryId categoryId = new AppCategoryId((int)AppItem.ItemCategory.House, 0);
            AppCategorySlotDisplayIndex displayIndex = categoryId.GetDisplayIndex();

            GameActionHighlightCategoryInMarket actionHighlight = new GameActionHighlightCategoryInMarket(displayIndex);
            actionHighlight.Execute();
        }

        /// <summary>
        /// Same order as NavigateToHousesInMarket, ending with a move to the first business that is
        /// not yet mastered.
        /// </summary>
        public void NavigateToBusiness()
        {
            if (_actionCallback != null)
            {
                _actionCallback();
            }

            Dismiss();

            GameActionGoToFirstUnmasteredBusiness actionBusiness = new GameActionGoToFirstUnmasteredBusiness(-1);
            actionBusiness.Execute();
        }
    }
}
