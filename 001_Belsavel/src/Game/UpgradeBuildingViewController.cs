/*
 * Controls the upgrade dialog for an industry cell. Present queues ShowView, which creates the
 * dialog, pushes the currency HUD and fills the view through ReloadData. Dismissal undoes the HUD
 * push and the queue entry and clears the view. ReloadData compares the upgraded item's
 * requirements with the player's city hall level and coins, and OnUpgrade asks the cell to upgrade
 * before closing.
 */
using System;
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using UnityEngine;

namespace Belsavel.Game
{
    public class UpgradeBuildingViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        UpgradeBuildingView _view;
        IndustryCellBehaviour _cellBehaviour;
        
        public UpgradeBuildingViewController(IndustryCellBehaviour cellBehaviour)
        {
            _cellBehaviour = cellBehaviour;
        }

        public static void Present(UpgradeBuildingViewController controller, ViewPresentation type) {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        private void ShowView() {
            MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>("UpgradeBuildingDialog", delegate(Dialog dialog) {
                Singleton<HUDStack>.Instance.Push(HUDStack.State.Currency);
                
                _view = dialog.GetComponent<UpgradeBuildingView>();
                ReloadData();
                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                dialog.SubscribeToViewEvents(this);
                dialog.Show();
            });
        }

        public void OnViewDismiss(GameObject view)
        {
            Singleton<HUDStack>.Instance.Remove(HUDStack.State.Currency);
            Singleton<ViewPresentationManager>.Instance.Remove(this.ShowView);
            _view = null;
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }
        
        public void ReloadData()
        {
            // The current item supplies the name in the texts; the upgraded item supplies the
            // required level and the thumbnail.
            IAppItem oldItem = ItemFactory.LoadById<IAppItem>(_cellBehaviour.ItemId);
            IAppItem newItem = ItemFactory.LoadById<IAppItem>(_cellBehaviour.UpgradedItemId);
            // needsCityHallLevel uses a strict less-than: a player at level 4 facing a requirement
            // of 5 is blocked, but a player at level 5 is not. The coin cost comes from the cell,
            // not from either item.
            _view.Configure(new UpgradeBuildingViewConfig
            {
                cityHallLevelNeeded = newItem.RequiredCityHallLevel,
                coinsNeeded         = _cellBehaviour.UpgradeCost,
                needsCityHallLevel  = GameContextModel<AppUserInfoMessage,AppUserInfo>.Instance.CityHallLevel < newItem.RequiredCityHallLevel,
                needsCoins          = !LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(_cellBehaviour.UpgradeCost, CurrencyType.COINS),
                buildingImagePath   = newItem.CellBoardItem.Thumbnail,
                buildingName        = String.Format(AppSharedStrings.UpgradeIndustryHeader, oldItem.Item.Name),
                infoText            = String.Format(AppSharedStrings.UpgradeIndustry, oldItem.Item.Name),
                controller          = this
            });
        }

        /// <summary>
        /// Only valid while the dialog is shown, since OnViewDismiss clears _view.
        /// </summary>
        public void CloseDialog()
        {
            _view.GetComponent<Dialog>().Hide();
        }

        public void OnUpgrade()
        {
            // The upgrade is requested before the dialog hides. The button is disabled unless both
            // requirements were met at the last ReloadData.
            _cellBehaviour.UpgradeBuilding();
            CloseDialog();
        }
    }
}
