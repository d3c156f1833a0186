/*
 * Drives the storage dialog for one StorageCellBehaviour, which supplies the counts, capacities,
 * item lookups, discards and upgrades. Present queues ShowView with ViewPresentationManager.
 * ShowView builds the dialog, configures the view from this controller and subscribes to its view
 * events. While the dialog is open, the controller also feeds a pooled list of upgrade parts and
 * can open a nested collection view. Each successful discard or upgrade calls Refresh, which
 * reconfigures the parts pool, the view and any open collection view. OnViewDismiss reverses the
 * subscriptions and the other setup done in ShowView.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Belsavel;
using Belsavel.Core;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using Belsavel.CellBoard;
using Belsavel.Currency;
using Belsavel.Items;

namespace Belsavel.Game
{
    public class StorageViewController : IViewControllerPoolDelegate<PartsNeededItemViewController>, IViewEventSubscriber, IViewHideBeginSubscriber, IViewDismissSubscriber
    {
        /// <summary>
        /// Initialised to an empty delegate so OnCloseTapped can raise it with no subscribers.
        /// </summary>
        public static event Action OnStorageClosed = () => { };

        private StorageView _storageView;
        private StorageCellBehaviour _behaviour;
        private RectTransform _partsContainer;
        private ViewControllerPool<PartsNeededItemViewController> _partsNeededViewControllerPool;
        private StorageCollectionViewController _storageCollectionViewController;

        public StorageViewController(StorageCellBehaviour behaviour)
        {
            _behaviour = behaviour;
            // The pool calls back into PoolCount, MakePoolableViewController and
            // ConfigurePoolableViewController on this instance.
            _partsNeededViewControllerPool = new ViewControllerPool<PartsNeededItemViewController>(this);
        }

        void OnDestroy()
        {
            NotEnoughGemsViewController.OnPurchaseComplete -= OnCloseTapped;
        }

        public bool IsViewShown
        {
            // Set inside the ShowView creation callback, so this is false until the dialog has
            // been created.
            get { return _storageView != null; }
        }

        public bool IsDiscardingEnabled
        {
            get { return _behaviour.IsDiscardingEnabled; }
        }

        public int CurrentStorageCount
        {
            get { return _behaviour.CurrentStorageCount; }
        }

        public int StorageCapacity
        {
            get { return _behaviour.GetCapacity(); }
        }

        public int CurrentTotalItemCount
        {
            get { return _behaviour.CurrentTotalItemCount; }
        }

        public bool NeedsParts
        {
            get {return _behaviour.NeedsParts;}
        }

        public bool NeedsOnlyCurrency
        {
            get {return _behaviour.PartsForUpgrade.NeedsOnlyCurrency;}
        }

        public int BuyAllCost
        {
            get { return _behaviour.BuyAllCost; }
        }

        public bool HasUpgrade
        {
            get { return _behaviour.HasUpgrade; }
        }

        public int UpgradeCapacity
        {
            get { return _behaviour.UpgradeCapacity; }
        }

        public int UpgradeIncreaseCapacity
        {
            // For example, a capacity of 50 with an upgrade capacity of 75 gives 25.
            get { return UpgradeCapacity - StorageCapacity; }
        }

        /// <summary>
        /// Opens the storage dialog for the default storage cell immediately. The gem upsell in
        /// OnBuyAllTapped also passes this method as its callback.
        /// </summary>
        public static void DisplayDefaultViewController()
        {
            AppStorageCellBehaviour cellBehaviour = AppStorageCellBehaviour.GetDefaultCellBehaviour();
            Present(new StorageViewController(cellBehaviour), ViewPresentation.Immediate);
        }

        public int GetNumberInStorage(int itemId)
        {
            return _behaviour.GetNumberInStorage(itemId);
        }

        public int GetItemIdFromIndex(int index)
        {
            return _behaviour.GetItemIdFromIndex(index);
        }

        public string GetItemThumbnail(int itemId)
        {
            return _behaviour.GetItemThumbnail(itemId);
        }

        public string GetItemName(int itemId)
        {
            return _behaviour.GetItemName(itemId);
        }

        public string GetMoreItemPrefabName(int itemId)
        {
            return _behaviour.GetMoreItemThumbnail(itemId);
        }

        public string GetMoreItemText(int itemId)
        {
            return _behaviour.GetMoreItemName(itemId);
        }

        public Boolean DiscardItem(int itemId, int amount)
        {
            // The view is refreshed only when the behaviour reports that the discard succeeded, so
            // a failed discard leaves the display unchanged.
            if (_behaviour.DiscardItem(itemId, amount))
            {
                Refresh();
                return true;
            }
            else
            {
                return false;
            }
        }

        public static void Present(StorageViewController controller, ViewPresentation type)
        {
            // Only the ShowView delegate is queued, and OnViewDismiss removes that same delegate
            // again.
            ViewPresentationManager.Instance.Push(controller.ShowView, type);
        }

        public void ShowView()
        {
            MainCanvasSnapshotter.PauseAndDisplay();
            // Every later step runs inside this callback, after the StorageDialog exists, so
            // _storageView stays null until the dialog has been created.
            ViewManagerRegistry.MainViewManager.Create<Dialog>("StorageDialog", delegate(Dialog dialog)
            {
                HUDStack.Instance.Push(HUDStack.State.Currency);
                // A completed gem purchase closes this dialog. The subscription is removed in
                // OnViewDismiss.
                NotEnoughGemsViewController.OnPurchaseComplete += OnCloseTapped;
                _storageView = dialog.GetComponent<StorageView>();
                _storageView.Configure(this);
                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                // Subscribing here is what routes OnViewHideBegin and OnViewDismiss back to this
                // controller.
                dialog.SubscribeToViewEvents(this);
                dialog.Show();
            });
        }

        private void Refresh()
        {
            // The parts pool is refreshed before the view is reconfigured, so the view reads the
            // updated part list.
            _partsNeededViewControllerPool.Refresh();
            _storageView.Configure(this);

            if (_storageCollectionViewController != null)
            {
                _storageCollectionViewController.Refresh();
            }
        }

        public void OnViewHideBegin(GameObject view)
        {
            // Guards against the HUD stack having been torn down before the dialog is hidden.
            if (HUDStack.Instance != null) {
                HUDStack.Instance.Remove(HUDStack.State.Currency);
            }
        }

        public void OnViewDismiss(GameObject view)
        {
            // Tears down in reverse of ShowView: pooled cells, the queued presentation, the
            // purchase subscription and the nested collection controller.
            _partsNeededViewControllerPool.Clear();
            ViewPresentationManager.Instance.Remove(ShowView);
            NotEnoughGemsViewController.OnPurchaseComplete -= OnCloseTapped;
            if (_storageCollectionViewController != null)
            {
                _storageCollectionViewController.Cleanup();
                _storageCollectionViewController = null;
            }
            // The following unsubscribe corresponds to a subscribe in ShowView.
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }

        public PartsNeededItemViewController MakePoolableViewController(int index)
        {
            // Relies on InitializeItemViews having set _partsContainer before the pool creates its
            // first cell.
            var viewController = new PartsNeededItemViewController(_partsContainer.gameObject, _behaviour.PartsForUpgrade[index], "PartsNeededItemNoButtonsCell");
            return viewController;
        }

        public void ConfigurePoolableViewController(PartsNeededItemViewController viewController, int index)
        {
            // Reused pooled cells are repointed to the part at the same index in PartsForUpgrade.
            viewController.Part = _behaviour.PartsForUpgrade[index];
        }

        public int PoolCount
        {
            get { return _behaviour.PartsForUpgrade.Count; }
        }

        public void PresentStorageCollectionView(StorageCollectionView collectionView)
        {
            // The controller is kept so Refresh can update it and OnViewDismiss can clean it up.
            _storageCollectionViewController = new StorageCollectionViewController(collectionView, this);
            StorageCollectionViewController.Present(_storageCollectionViewController);
        }

        public void InitializeItemViews(RectTransform partsContainer)
        {
            // The container must be stored before the pool refresh, because the pool refresh
            // creates cells through MakePoolableViewController.
            _partsContainer = partsContainer;

            _partsNeededViewControllerPool.Refresh();
        }

        public void OnBuyAllTapped()
        {
            // After a successful purchase of all parts, the upgrade runs right away.
            if (_behaviour.BuyAllParts())
            {
                OnUpgradeStorageTapped();
            }
            else
            {
                // A gem upsell is offered only when the user cannot afford the buy-all cost. Any
                // other failure does nothing here.
                if (!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(BuyAllCost, CurrencyType.Gems))
                {
                    // The upsell is tied to the next-level item of this storage cell.
                    int itemId = ItemUpgradeManager.Instance.NextLevelItemId(_behaviour.Cell.item.ItemId);
                    AppUpsellManager.Instance.DisplayGemUpsell(BuyAllCost, itemId, DisplayDefaultViewController);
                }
            }
        }

        public void OnUpgradeStorageTapped()
        {
            // The upgrade animation plays only after a successful upgrade, and only once the view
            // has been reconfigured with the new capacity.
            if (_behaviour.UpgradeStorage())
            {
                Refresh();
                _storageView.PlayUpgradeAnimation();
            }
        }

        public void OnShowPartInfo()
        {
            PartsInfoViewController.Present(new PartsInfoViewController(), ViewPresentation.Immediate);
        }

        public void OnCloseTapped()
        {
            _storageView.GetComponent<Dialog>().Hide();
            // Raised after the dialog's Hide call, so listeners run once hiding has started.
            OnStorageClosed();
        }
    }
}
