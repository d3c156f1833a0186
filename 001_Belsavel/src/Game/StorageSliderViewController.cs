/*
 * Presents a storage capacity slider for one storage cell and keeps it current. Present queues
 * ShowView inside a replace-on-present action. ShowView reuses or creates the slider, listens for
 * the storage type's display value, configures the view, runs the optional loaded callback,
 * registers this controller under a fixed key, and then shows the slider. Display value changes
 * refresh the figures, and ResetDismiss restarts the view's timer. Dismiss hides the slider and
 * unregisters, and the dismiss event then removes the queued entry, the listener and the view
 * subscription.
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
    public class StorageSliderViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        /// <summary>
        /// This registry key is used when the slider is shown and again in Dismiss to unregister
        /// this instance.
        /// </summary>
        public const string kStorageSliderViewControllerRegistryKey = "StorageSliderViewController";
        
        private ReusableView _reusableSliderView;
        private StorageSliderView _storageSliderView;
        private StorageCellBehaviour _cellBehaviour;
        
        /// <summary>
        /// The field starts as a no-op handler, but the constructor replaces it with the argument,
        /// which may be null; ShowView checks for null before invoking it.
        /// </summary>
        private event Action<ReusableView> _onViewLoaded = (ReusableView a) => {};
        
        public StorageSliderViewController(StorageCellBehaviour cellBehaviour, Action<ReusableView> onViewLoadedCallback = null)
        {
            _cellBehaviour = cellBehaviour;
            _onViewLoaded = onViewLoadedCallback;
        }

        #region Show / Dismiss
        public static void Present(StorageSliderViewController controller, ViewPresentation type)
        {
            var action = new ReplaceOnPresentViewAction<StorageSliderViewController>(
                controller.ShowView,
                controller.Dismiss);
            ViewPresentationManager.Instance.Push(action, type);
        }

        private void ShowView()
        {
            ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("StorageSlider",
                reusableView => {
                    AddListeners();
                    _reusableSliderView = reusableView;
                    _storageSliderView = reusableView.GetComponent<StorageSliderView>();
                    _storageSliderView.Configure(this);
                    if (_onViewLoaded != null)
                    {
                        _onViewLoaded(reusableView);
                    }
                    // Registration happens only once the view is configured, whereas Dismiss
                    // unregisters unconditionally, even when no view was shown.
                    Registry<StorageSliderViewController>.Instance.Register(kStorageSliderViewControllerRegistryKey, this);
                    _reusableSliderView.SubscribeToViewEvents(this);
                    _reusableSliderView.Show();
                }
            );
        }

        public void Dismiss()
        {
            if (_reusableSliderView != null)
            {
                _reusableSliderView.Hide();
                // Clearing the reference makes a repeated hide a no-op.
                _reusableSliderView = null;
            }
            Registry<StorageSliderViewController>.Instance.Unregister(kStorageSliderViewControllerRegistryKey, this);
        }

        public void ResetDismiss()
        {
            // This does nothing until the view has loaded.
            if (_storageSliderView != null)
            {
                _storageSliderView.ResetDismissAfterDelay();
            }
        }

        private void AddListeners()
        {
            if (_cellBehaviour != null)
            {
                // The listener uses the same display value key that StorageUsage reads, so a
                // change to that key is what refreshes the shown usage.
                var displayValueKey = AppDisplayValueManager.GetKeyForStorageType(_cellBehaviour.StorageType);
                DisplayValueManager.RegisterOnValueChanged<int>(displayValueKey, HandleDisplayValueChanged); 
            }
        }

        private void RemoveListeners()
        {
            if (_cellBehaviour != null)
            {
                var displayValueKey = AppDisplayValueManager.GetKeyForStorageType(_cellBehaviour.StorageType);
                DisplayValueManager.UnregisterOnValueChanged<int>(displayValueKey, HandleDisplayValueChanged);
            }
        }

        /// <summary>
        /// The adjusted flag is ignored; any change rereads usage, capacity and percentage from
        /// this controller.
        /// </summary>
        void HandleDisplayValueChanged(bool adjusted)
        {
            if (_storageSliderView != null)
            {
                _storageSliderView.RefreshValue();
            }            
        }

        public void OnViewDismiss(GameObject view)
        {
            ViewPresentationManager.Instance.Remove(ShowView);
            RemoveListeners();
            view.GetComponent<ReusableView>().UnsubscribeToViewEvents(this);
        }
        #endregion Show / Dismiss

        public string StorageNameString
        {
            get
            {
                if (_cellBehaviour == null) {
                    return string.Empty;
                }
                // The name, prefab and thumbnail come from the item placed in the storage cell,
                // and each returns string.Empty when there is no cell.
                var item = ItemFactory.LoadById<IAppItem>(_cellBehaviour.Cell.ItemId);
                return item.Item.Name;
            }
        }

        public string ItemPrefabName
        {
            get
            {
                if (_cellBehaviour == null) {
                    return string.Empty;
                }
                var item = ItemFactory.LoadById<IAppItem>(_cellBehaviour.Cell.ItemId);
                return item.UIImagePrefabName;
            }
        }

        public string ItemThumbnailName
        {
            get
            {
                if (_cellBehaviour == null) {
                    return string.Empty;
                }
                var item = ItemFactory.LoadById<IAppItem>(_cellBehaviour.Cell.ItemId);
                return item.CellBoardItem.Thumbnail;
            }
        }

        public int StorageUsage
        {
            get
            {
                if (_cellBehaviour == null)
                {
                    return 0;
                }
                // Usage comes from the display value for the storage type rather than from the
                // cell, matching the key the listener watches.
                var displayValueKey = AppDisplayValueManager.GetKeyForStorageType(_cellBehaviour.StorageType);
                return DisplayValueManager.GetDisplayValue<int>(displayValueKey);
            }
        }

        public int StorageCapacity
        {
            get
            {
                if (_cellBehaviour == null)
                {
                    return 0;
                }
                return _cellBehaviour.GetCapacity();
            }
        }

        public  float StoragePercentageUsed
        {
            get
            {
                // The ratio is capped at 1.0. For example, usage 150 of capacity 200 gives 0.75,
                // while usage 250 of capacity 200 gives 1.25 and is clamped to 1.0.
                return Mathf.Min((float)StorageUsage / (float)StorageCapacity, 1.0f);
            }
        }
    }
}
