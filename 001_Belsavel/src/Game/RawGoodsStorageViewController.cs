/*
 * Drives the raw goods storage dialog. Present queues ShowView with the view presentation manager.
 * ShowView creates the dialog, pushes the currency HUD state, configures the view and subscribes
 * to its events. Values the view shows are recomputed from the cell behaviour and game context on
 * every read. Upgrade taps either upgrade and animate directly, or route to a level lock dialog or
 * a coin upsell. Hiding removes the HUD state and starts listening for gem purchases. Dismissal
 * removes the queued show and every subscription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.UI;
using Belsavel.CellBoard;

using Belsavel.Items;

using Belsavel.Game.Items;

using Currency = Belsavel.Currency;

namespace Belsavel.Game
{
    public class RawGoodsStorageViewController : IViewEventSubscriber, IViewHideBeginSubscriber, IViewDismissSubscriber
    {
        RawGoodsStorageView _storageView = null;
        StorageCellBehaviour _behaviour = null;
        /// <summary>
        /// Optional. LockedDialogActionTaken calls it before dismissing the dialog.
        /// </summary>
        private Action _actionCallback = null;

        public RawGoodsStorageViewController(StorageCellBehaviour behaviour, Action actionTakenCallback = null)
        {
            _behaviour = behaviour;
            _actionCallback = actionTakenCallback;
        }

        public int LevelRequirement
        {
            get
            {
                // The target tier comes from ItemUpgradeManager for the cell's current item id, so
                // it follows the cell as it is upgraded.
                var upgradedItemId = ItemUpgradeManager.Instance.NextLevelItem(_behaviour.Cell.ItemId).ItemId;
                var upgradedItem = ItemFactory.LoadById<IAppItem>(upgradedItemId);
                return upgradedItem.RequiredCityHallLevel;
            }
        }
        public bool MeetsLevelRequirement
        {
            get { return GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel >= LevelRequirement; }
        }
        public bool MeetsCityHallLevelUpRequirements
        {
            get { return GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.IsCityHallReadyToUpgrade(); }
        }

        /// <summary>
        /// The cost is the first part's quantity when that part is currency, and 0 otherwise. A 0
        /// cost makes MeetsCostRequirement an affordability check of 0 coins.
        /// </summary>
        public int CostRequirement
        {
            get
            {
                var parts = _behaviour.PartsForUpgrade;
                if (parts.Count > 0)
                {
                    var part = parts[0];
                    if (part != null && part.IsCurrency)
                        return part.QuantityNeeded;
                }

                return 0;
            }
        }
        public bool MeetsCostRequirement
        {
            get { return Currency.LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(CostRequirement, Currency.CurrencyType.Coins); }
        }

        /// <summary>
        /// The comparison is strict, so a store holding exactly its capacity counts as full.
        /// </summary>
        public bool SpaceAvailable { get { return CurrentStorageCount < StorageCapacity; } }
        /// <summary>
        /// The ratio is clamped at 1 for the slider. For example, 150 of 100 gives 1 and 40 of 100
        /// gives 0.4.
        /// </summary>
        public float StoragePercentageFull { get { return Mathf.Min((float)CurrentStorageCount / (float)StorageCapacity, 1); } }
        public int CurrentStorageCount { get { return _behaviour.CurrentStorageCount; } }
        public int StorageCapacity { get { return _behaviour.GetCapacity(); } }

        /// <summary>
        /// This differs from the behaviour's NeedsParts because it only checks the level and coin
        /// requirements. For example, a player who meets the level but can't afford the coins gets
        /// the locked button.
        /// </summary>
        public bool NeedsParts { get { return !MeetsCostRequirement || !MeetsLevelRequirement; } }
        public bool HasUpgrade { get { return _behaviour.HasUpgrade; } }
        public int UpgradeCapacity { get { return _behaviour.UpgradeCapacity; } }

        public static void Present(RawGoodsStorageViewController controller, Belsavel.UI.ViewPresentation type)
        {
            // The ShowView method group is pushed here and removed in OnViewDismiss. Delegates
            // with the same target and method compare equal, so Remove finds this entry.
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        public void ShowView()
        {
            Belsavel.UI.Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Belsavel.UI.Dialog>("RawGoodsStorageDialog", (dialog) =>
            {
                // This push is paired with the Remove in OnViewHideBegin.
                Singleton<HUDStack>.Instance.Push(HUDStack.State.Currency);

                _storageView = dialog.GetComponent<RawGoodsStorageView>();
                _storageView.Configure(this);
                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

                dialog.SubscribeToViewEvents(this);
                dialog.Show();
            });
            
            CoreLoopTrackUtils.LogCore("GameActions", "Open", "TrainStation", "Goods Storage Dialog", string.Empty, string.Empty, string.Empty);
        }

        void Refresh()
        {
            _storageView.Configure(this);
        }

        public void OnViewHideBegin(GameObject view)
        {
            // The HUD stack instance is checked for null before the currency state pushed in
            // ShowView is removed.
            if (Singleton<HUDStack>.Instance != null)
            {
                Singleton<HUDStack>.Instance.Remove(HUDStack.State.Currency);
            }
            // From hide until dismissal, a completed gem purchase calls Dismiss. OnViewDismiss
            // unsubscribes it.
            NotEnoughGemsViewController.OnPurchaseComplete += Dismiss;
        }

        public void OnViewDismiss(GameObject view)
        {
            // This removes the queued ShowView and the purchase handler, then unsubscribes from
            // the dialog's events so a later dialog doesn't call back into this controller.
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            NotEnoughGemsViewController.OnPurchaseComplete -= Dismiss;
            view.GetComponent<Belsavel.UI.Dialog>().UnsubscribeToViewEvents(this);
            
            CoreLoopTrackUtils.LogCore("GameActions", "Close", "TrainStation", "Goods Storage Dialog", string.Empty, string.Empty, string.Empty);
        }

        public void OnUpgradeCityHallTapped()
        {
            var action = new GameActionGoToCityHall();
            action.Execute();

            Dismiss();
        }

        /// <summary>
        /// This logs the tap with the post-upgrade capacity. The view animates only when the
        /// behaviour reports a successful upgrade. The coin upsell also passes this method as its
        /// callback, so the upgrade is retried after coins are bought.
        /// </summary>
        public void OnUpgradeStorageTapped()
        {
            CoreLoopTrackUtils.LogCore("GameActions", "Tap", "TrainStation", "Upgrade Storage", UpgradeCapacity.ToString(), string.Empty, string.Empty);

            if (_behaviour.UpgradeStorage())
            {
                _storageView.AnimateStorageUpgrade();
            }
        }

        /// <summary>
        /// The level is checked before the cost, so a player missing both sees the level lock
        /// dialog. If both are met, nothing happens.
        /// </summary>
        public void OnUpgradeLockedTapped()
        {
            if (!MeetsLevelRequirement)
            {
                var controller = new RawGoodsLockedViewController(LevelRequirement, LockedDialogActionTaken);
                RawGoodsLockedViewController.Present(controller, Belsavel.UI.ViewPresentation.Immediate);
            }
            else if (!MeetsCostRequirement)
            {
                Singleton<AppUpsellManager>.Instance.DisplayCoinUpsell(CostRequirement, OnUpgradeStorageTapped);
            }
        }

        public void LockedDialogActionTaken()
        {
            if (_actionCallback != null)
            {
                _actionCallback();
            }

            Dismiss();
        }

        /// <summary>
        /// This needs _storageView, which is set only inside the ShowView creation callback.
        /// </summary>
        public void Dismiss()
        {
            _storageView.GetComponent<Belsavel.UI.Dialog>().Hide();
        }
    }
}
