/*
 * Binds one StorageCollectionItemView to an item the player can choose to sell. ReloadData fetches
 * the config for its Index from the data provider and configures the view with no delete button,
 * registering itself as the view's delegate. A tap reports this controller's Index to its own
 * delegate, and discard taps do nothing.
 */
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.UI;
using System;

namespace Belsavel.Game
{
    public class TradingItemSelectionCellViewController : IStorageCollectionItemViewDelegate
    {
        StorageCollectionItemView                                               _view;
        ITradingItemSelectionCellViewControllerDelegate                         _delegate;
        ICollectionElementDataProvider<TradingItemSelectionCellViewControllerConfig>    _dataProvider;
        
        public int Index { get; set; }
        
        public TradingItemSelectionCellViewController(StorageCollectionItemView inView, ICollectionElementDataProvider<TradingItemSelectionCellViewControllerConfig> inDataProvider, ITradingItemSelectionCellViewControllerDelegate inDelegate, int index)
        {
            _view = inView;
            _dataProvider = inDataProvider;
            _delegate = inDelegate;
            Index = index;
        }
        
        public static void Present(TradingItemSelectionCellViewController controller)
        {
            controller.ShowView();
        }
        
        void ShowView()
        {
            ReloadData();
        }
        
        /// <summary>
        /// Reads the config fresh on each call, so changing Index before reloading rebinds the cell
        /// to another item.
        /// </summary>
        public void ReloadData()
        {
            var config = _dataProvider.GetElementData(Index);
            
            _view.Configure(new StorageCollectionItemViewConfig()
            {
                ShowDeleteButton = false,
                ItemId = config.ItemId,
                Thumbnail = config.Thumbnail,
                Amount = config.Amount,
                BadgeTypes = config.BadgeTypes,
                WorldEventBadgeImageName = config.WorldEventBadgeImageName,
                Delegate = this
            });
        }
        
        /// <summary>
        /// The reported index comes from this controller, not from the element passed in.
        /// </summary>
        public void OnItemTapped(ICollectionViewElement element, UnityEngine.RectTransform rectTransform)
        {
            _delegate.HandleItemTapped(Index);
        }
        
        /// <summary>
        /// Has no body; the view is configured with ShowDeleteButton set to false.
        /// </summary>
        public void OnDiscardItemTapped(int itemId, int amount)
        {
        }
    }
}
