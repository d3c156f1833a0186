/*
 * Presents the city hall dialog and supplies it with data and actions that read from a
 * CityHallCellBehaviour. Present wraps ShowView in a PresentViewRequest and pushes it. ShowView
 * pauses the canvas snapshot, loads or reuses the "CityHallDialog", builds the unlocked-items
 * controller, configures the view, subscribes to its events and shows it. OnViewShowBegin
 * refreshes the items and closes the dialog after a gem purchase, and OnViewDismiss reverses the
 * setup done in ShowView. Most data getters return 0, false or an empty list when there is no cell
 * behaviour. The buy and speedup actions check affordability and either open an upsell or act and
 * then dismiss.
 */
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.Audio;
using Belsavel.Game.Items;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Belsavel.Items;

namespace Belsavel.Game
{
    public class CityHallViewController : IViewEventSubscriber, IViewShowBeginSubscriber, IViewDismissSubscriber
    {
        /// <summary>
        /// Non-null from the dialog load callback until Dismiss. IsViewShown relies on that.
        /// </summary>
        private CityHallView _cityHallView;

        private CityHallCellBehaviour _cellBehaviour;
        private CityHallUnlockedItemsCollectionViewController _unlockedItemsViewController;
        /// <summary>
        /// Kept so that a second press on a requirement can close the tooltip that is already open.
        /// </summary>
        private CityHallInfoTooltipViewController _infoTooltip;
        /// <summary>
        /// Assigned in Present. Dismiss and OnViewDismiss use it, so both require Present to have
        /// been called first.
        /// </summary>
        private PresentViewRequest _presentViewRequest;

        public CityHallViewController(CityHallCellBehaviour cellBehaviour)
        {
            _cellBehaviour = cellBehaviour;
        }

        public bool IsViewShown
        {
            get { return _cityHallView != null; }
        }

        public static void DisplayDefaultViewController()
        {
            // Builds a controller for the default city hall cell and presents it immediately. The
            // speedup upsell uses it as a callback to reopen the dialog.
            Present(MakeDefaultViewController(), ViewPresentation.Immediate);
        }

        public static CityHallViewController MakeDefaultViewController()
        {
            var cellBehaviour = CityHallCellBehaviour.GetDefaultCellBehaviour();
            var controller = new CityHallViewController(cellBehaviour);
            return controller;
        }

        public static void Present(CityHallViewController controller, ViewPresentation type)
        {
            // ShowView is handed to the request as a callback instead of being called here.
            controller._presentViewRequest = new PresentViewRequest(controller.ShowView, type);
            controller._presentViewRequest.Push();
        }

        private void ShowView()
        {
            // Snapshot and progress bars are handled before the dialog loads. OnViewDismiss
            // re-enables the bars, and the dialog receives a SnapshotRemovalBehavior.
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
            CellBoard.ProgressBarView.DisableProgressBars();

            // The load request is stored on the present request. In the callback, the items
            // controller is built before Configure and events are subscribed before Show, so show
            // events raised by Show reach this controller.
            _presentViewRequest.ViewLoadRequest = ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableDialog>("CityHallDialog",
                (ReusableDialog reusableDialog) => {
                    HUDStack.Instance.Push(HUDStack.State.Currency);
                    _cityHallView = reusableDialog.GetComponent<CityHallView>();
                    _unlockedItemsViewController = new CityHallUnlockedItemsCollectionViewController(_cityHallView.UnlockedItemsView,
                        UnlockedItems,
                        GrantedItems,
                        UnlockedCrafts
                    );
                    _cityHallView.Configure(this);
                    reusableDialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                    reusableDialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                    reusableDialog.SubscribeToViewEvents(this);
                    reusableDialog.Show();
            });

            AudioController.Instance.PlaySFXForAction("tapCityHall", 1);
            CoreLoopTrackUtils.LogCore("GameActions", "Open", "CityHall", "City Hall UI Dialog", string.Empty, string.Empty, string.Empty);
        }

        public void Dismiss()
        {
            // The request is always cancelled. The dialog is hidden only if its view has loaded,
            // and clearing the reference makes IsViewShown false.
            _presentViewRequest.Cancel();
            if (_cityHallView != null)
            {
                _cityHallView.GetComponent<ReusableDialog>().Hide();
                _cityHallView = null;
            }
        }

        public void OnViewShowBegin(GameObject view)
        {
            if (_unlockedItemsViewController != null)
            {
                _unlockedItemsViewController.Refresh();
            }

            // Subscribed on each show and removed in OnViewDismiss, so a gem purchase that
            // completes while the dialog is up closes it.
            NotEnoughGemsViewController.OnPurchaseComplete += Dismiss;
        }

        public void OnViewDismiss(GameObject view)
        {
            // Undoes ShowView step by step: HUD state, request, progress bars and the items
            // controller, and then drops event subscriptions.
            HUDStack.Instance.Remove(HUDStack.State.Currency);
            _presentViewRequest.Remove();
            CellBoard.ProgressBarView.EnableProgressBars();
            if (_unlockedItemsViewController != null)
            {
                _unlockedItemsViewController.Cleanup();
                _unlockedItemsViewController = null;
            }
            view.GetComponent<ReusableDialog>().UnsubscribeToViewEvents(this);
            NotEnoughGemsViewController.OnPurchaseComplete -= Dismiss;
            CoreLoopTrackUtils.LogCore("GameActions", "Close", "CityHall", "City Hall UI Dialog", string.Empty, string.Empty, string.Empty);
        }

        public string NameString
        {
            get { return "City Name"; }
        }

        public int MasteredBusinessCount
        {
            // Read from the shared item summaries, not from the cell behaviour.
            get { return GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.MasteredBusinessesCount.TotalValue; }
        }

        public long DailyRevenue
        {
            get
            {
                // With no cell behaviour, revenue is reported as 0.
                if (_cellBehaviour == null)
                {
                    return 0;
                }

                return this._cellBehaviour.Revenue;
            }
        }

        public int Level
        {
            get
            {
                return this._cellBehaviour.Level;
            }
        }

        public bool HasUpgrade
        {
            get
            {
                if (_cellBehaviour == null)
                {
                    return false;
                }

                return this._cellBehaviour.UpgradeAvailable;
            }
        }

        public bool UpgradeInProgress
        {
            get { return this._cellBehaviour.UpgradeInProgress; }
        }

        public List<IAppItem> UnlockedItems
        {
            get
            {
                if (_cellBehaviour == null)
                {
                    // Each call returns a new empty list when there is no cell behaviour, so
                    // callers never receive null from it.
                    return new List<IAppItem>();
                }

                return this._cellBehaviour.ItemsUnlockedNextLevel;
            }
        }

        public List<ItemQuantityMessage> GrantedItems
        {
            get
            {
                if (_cellBehaviour == null)
                {
                    return new List<ItemQuantityMessage>();
                }

                return this._cellBehaviour.ItemsGrantedNextLevel;
            }
        }
        public List<AppCraftMessage> UnlockedCrafts
        {
            get
            {
                if (_cellBehaviour == null)
                {
                    return new List<AppCraftMessage>();
                }

                // Asks for the crafts of the next level. For example, level 4 requests level 5.
                return this._cellBehaviour.GetCraftsUnlockedForLevel(Level + 1);
            }
        }


        public int Population
        {
            get { return GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.Population.TotalValue; }
        }

        public int PopulationRequirement
        {
            get
            {
                if (_cellBehaviour == null)
                {
                    return 0;
                }

                return this._cellBehaviour.PopulationRequirement;
            }
        }

        public float PopulationProgress
        {
            // Progress comes from the shared item summaries. UpgradeReady treats 1.0 as complete.
            get { return AppItemSummariesExtensions.GetPopulationProgressToNextLevel(); }
        }

        public int Mastery
        {
            get { return AppItemSummariesExtensions.GetCurrentMastery(false); }
        }

        public int MasteryRequirement
        {
            get
            {
                if (_cellBehaviour == null)
                {
                    return 0;
                }

                return this._cellBehaviour.MasteryRequirement;
            }
        }

        public float MasteryProgress
        {
            get { return AppItemSummariesExtensions.GetMasteryProgressToNextLevel(false); }
        }

        public int CoinRequirement
        {
            get
            {
                if (_cellBehaviour == null)
                {
                    return 0;
                }

                return this._cellBehaviour.Cost;
            }
        }

        public bool UpgradeReady
        {
            // Both values must reach 1.0. For example, population 1.0 with mastery 0.8 gives
            // false.
            get { return PopulationProgress >= 1.0f && MasteryProgress >= 1.0f; }
        }

        public float UpgradeProgress
        {
            get
            {
                if (_cellBehaviour == null)
                {
                    return 0;
                }

                // The float casts keep the division from truncating. For example, an upgrade time
                // of 600 with 150 remaining gives 450 / 600 = 0.75.
                float elapsed = (float)this._cellBehaviour.UpgradeTime - (float)this._cellBehaviour.UpgradeTimeRemaining;
                return elapsed / this._cellBehaviour.UpgradeTime;
            }
        }

        public long TimeLeft
        {
            get
            {
                if (_cellBehaviour == null)
                {
                    return 0;
                }

                return this._cellBehaviour.UpgradeTimeRemaining;
            }
        }

        public int FertilizeCost
        {
            get
            {
                if (_cellBehaviour == null)
                {
                    return 0;
                }

                return this._cellBehaviour.UpgradeFertilizeCost;
            }
        }

        public long TimeToCollection
        {
            get
            {
                if (_cellBehaviour == null)
                {
                    return 0;
                }

                return this._cellBehaviour.TimeToCollection;
            }
        }

        public long RevenueAtNextCollection
        {
            get
            {
                if (_cellBehaviour == null)
                {
                    return 0;
                }

                return this._cellBehaviour.RevenueAtNextCollection;
            }
        }

        public void UpgradeComplete()
        {
            // A finished upgrade countdown simply closes the dialog.
            this.Dismiss();
        }

        public void SpeedupUpgrade()
        {
            // The speedup is paid in gems. If the player can't afford it, the upsell reopens this
            // dialog via DisplayDefaultViewController when it finishes.
            if (!Belsavel.Currency.LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(this.FertilizeCost, Belsavel.Currency.CurrencyType.FERTILIZER))
            {
                AppUpsellManager.Instance.DisplayGemUpsellWithCellReselect(FertilizeCost, _cellBehaviour.CellId, _cellBehaviour.UpgradedItemId, DisplayDefaultViewController);
            }
            else
            {
                // The player can afford the speedup, so it is applied and the dialog closes.
                this._cellBehaviour.SpeedupUpgrade();
                this.Dismiss();
            }
        }

        public void ShowUpgradeInfo()
        {
            // Dismiss is passed to the info controller along with the cell behaviour.
            CityHallUpgradeInfoViewController.Present(new CityHallUpgradeInfoViewController(_cellBehaviour, Dismiss), ViewPresentation.Immediate);
        }

        public void BuyUpgrade()
        {
            // Before the requirements are met, the buy button opens the upgrade info view instead
            // of spending anything.
            if (!this.UpgradeReady)
            {
                this.ShowUpgradeInfo();
                return;
            }

            if (!Belsavel.Currency.LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(this.CoinRequirement, Belsavel.Currency.CurrencyType.COINS))
            {
                // If the upsell finishes, BeginUpgrade runs as its callback. The analytics record
                // uses the user's city hall level, not this cell's level.
                AppUpsellManager.Instance.DisplayCoinUpsell(this.CoinRequirement, BeginUpgrade);
                CoreLoopTrackUtils.LogCore("GameActions", "Tap", "CityHall", "Upgrade City Hall Button", GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel.ToString(), "Failed", string.Empty);
            }
            else
            {
                this.BeginUpgrade();
                CoreLoopTrackUtils.LogCore("GameActions", "Tap", "CityHall", "Upgrade City Hall Button", GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel.ToString(), "Success", string.Empty);
            }
        }

        public void BeginUpgrade()
        {
            // Starts the upgrade on the cell and then closes the dialog.
            this._cellBehaviour.BeginUpgrade();
            this.Dismiss();
        }

        public void ShowRequirementsTooltip(bool isPopulation, RectTransform originView)
        {
            // This toggles the tooltip: a new one is created when none exists or the previous one
            // is no longer showing, and otherwise the open tooltip is dismissed and forgotten.
            if (this._infoTooltip == null || !this._infoTooltip.IsShowing())
            {
                this._infoTooltip = new CityHallInfoTooltipViewController(originView, isPopulation);
                CityHallInfoTooltipViewController.Present(this._infoTooltip);
            }
            else if (this._infoTooltip != null)
            {
                this._infoTooltip.Dismiss();
                this._infoTooltip = null;
            }
        }
    }
}
