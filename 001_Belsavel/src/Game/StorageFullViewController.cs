/*
 * Shows the storage-full slider for one storage cell and lets the player open that storage's view.
 * The constructor picks the cell: with no item id it takes the default storage cell, otherwise the
 * cell for the item's storage type. In the second case it also sets the raw goods flag when
 * IsBaseGoods is true. Present wraps ShowView and Dismiss in a replace-on-present action, and
 * ShowView reuses or creates the slider and configures it. On dismissal the queued entry is
 * removed and the optional callback runs.
 */
using System;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class StorageFullViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        private ReusableView _reusableSliderView;
        private System.Action _onDismissAction;
        private StorageCellBehaviour _storageCellBehaviour;
        private bool _showRawGoodsStorageDialog;
        
        /// <summary>
        /// An item id of zero selects the default storage cell and the general inventory message.
        /// </summary>
        public StorageFullViewController(Action onDismissAction = null, int itemId = 0)
        {
            _onDismissAction = onDismissAction;
            
            if (itemId == 0) {
                _storageCellBehaviour = BoardStorageManager.Instance.GetDefaultStorageCell();
                _showRawGoodsStorageDialog = false;
            } else {
                var storageType = BoardStorageManager.Instance.GetStorageTypeForItem(itemId);
                _storageCellBehaviour = BoardStorageManager.Instance.GetStorageCellForType(storageType);
                var item = ItemFactory.LoadById<IAppItem>(itemId);
                _showRawGoodsStorageDialog = item.IsBaseGoods;
            }
        }

        public static void Present(StorageFullViewController controller, ViewPresentation type = ViewPresentation.Immediate)
        {
            var action = new ReplaceOnPresentViewAction<StorageFullViewController>(
                controller.ShowView,
                controller.Dismiss);
            ViewPresentationManager.Instance.Push(action, type);
        }

        #region Show / Dismiss
        private void ShowView()
        {
            ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("StorageFullSlider",
                reusableView => {
                    _reusableSliderView = reusableView;
                    var _sliderView = reusableView.GetComponent<StorageFullView>();
                    _sliderView.Configure(this);
                    _reusableSliderView.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                    _reusableSliderView.SubscribeToViewEvents(this);
                    _reusableSliderView.Show();
                }
            );
        }

        /// <summary>
        /// Clearing the reference makes a repeated call a no-op.
        /// </summary>
        public void Dismiss()
        {
            if (_reusableSliderView != null)
            {
                _reusableSliderView.Hide();
                _reusableSliderView = null;
            }
        }

        public void OnViewDismiss(UnityEngine.GameObject view)
        {
            ViewPresentationManager.Instance.Remove(ShowView);
            if (_onDismissAction != null)
            {
                _onDismissAction();
            }
            view.GetComponent<ReusableView>().UnsubscribeToViewEvents(this);
        }
        #endregion Show / Dismiss

        public string ItemPrefabName
        {
            get
            {
                // Both image names come from the item placed in the storage cell, not from the
                // item passed to the constructor. They fall back to string.Empty when the cell or
                // its item is missing.
                if (_storageCellBehaviour == null) {
                    return string.Empty;
                }
                var item = ItemFactory.LoadById<IAppItem>(_storageCellBehaviour.Cell.ItemId);
                return item == null ? string.Empty : item.UIImagePrefabName;
            }
        }

        public string ItemThumbnailName
        {
            get
            {
                if (_storageCellBehaviour == null) {
                    return string.Empty;
                }
                var item = ItemFactory.LoadById<IAppItem>(_storageCellBehaviour.Cell.ItemId);
                return item == null ? string.Empty : item.CellBoardItem.Thumbnail;
            }
        }

        public string DisplayText
        {
            get
            {
                // The flag set in the constructor selects the raw goods message or the general
                // inventory message.
                return _showRawGoodsStorageDialog ? AppSharedStrings.RawGoodsIsFull : AppSharedStrings.InventoryIsFull;
            }
        }

        public void OnUpgradeTapped()
        {
            // The slider is hidden first, then a storage view opens for the same cell, chosen by
            // the same flag: RawGoodsStorageViewController when it is set, otherwise
            // StorageViewController.
            Dismiss();
            ShowStorageView();
        }

        private void ShowStorageView()
        {
            if (_showRawGoodsStorageDialog) {
                var controller = new RawGoodsStorageViewController(_storageCellBehaviour);
                RawGoodsStorageViewController.Present(controller, ViewPresentation.Immediate);
            } else {
                var controller = new StorageViewController(_storageCellBehaviour);
                StorageViewController.Present(controller, ViewPresentation.Immediate);
            }
        }
    }
}
