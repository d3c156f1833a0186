/*
 * Runs the grid of items the player can pick for sale. It acts as the collection's data provider
 * and element subscriber, and as the delegate for every cell controller. Element count, ids,
 * amounts, thumbnails and badges come from an outer data provider, and a cell tap is relayed to
 * the outer delegate as SelectItem with the cell's index. Refresh reconfigures the view, which
 * reloads the collection.
 */
using Belsavel.Core;
using Belsavel.CellBoard;
using Belsavel.Currency;
using Belsavel.Rewards;
using Belsavel.UI;
using System;
using System.Collections.Generic;

namespace Belsavel.Game
{
    public class TradingItemSelectionCollectionViewController : ICollectionElementDataProvider<TradingItemSelectionCellViewControllerConfig>, ITradingItemSelectionCellViewControllerDelegate, ICollectionElementCallbackSubscriber, ICollectionViewDataProvider
    {
        TradingItemSelectionCollectionView                                      _view;
        
        ITradingItemSelectionCollectionViewControllerDelegate             _delegate;
        ITradingItemSelectionCollectionViewControllerDataProvider         _dataProvider;
        /// <summary>
        /// Keyed by cell view, so a recycled cell keeps its controller and is only re-indexed and
        /// reloaded.
        /// </summary>
        Dictionary<StorageCollectionItemView, TradingItemSelectionCellViewController>   _viewControllers = new Dictionary<StorageCollectionItemView, TradingItemSelectionCellViewController>();
        
        public TradingItemSelectionCollectionViewController(TradingItemSelectionCollectionView inView, ITradingItemSelectionCollectionViewControllerDataProvider inDataProvider, ITradingItemSelectionCollectionViewControllerDelegate inDelegate)
        {
            _view = inView;
            _delegate = inDelegate;
            _dataProvider = inDataProvider;
        }
        
        public static void Present(TradingItemSelectionCollectionViewController controller)
        {
            controller.ShowView();
        }
        
        void ShowView()
        {
            _view.Configure(new TradingItemSelectionCollectionViewConfig()
            {
                DataProvider = this,
                Subscriber = this
            });
        }
        
        public void Refresh()
        {
            ShowView();
        }
        
        public void Cleanup()
        {
            _view.Cleanup();
        }
        
        /// <summary>
        /// The cast assumes storage item views. A new controller gets this object as both its data
        /// provider and its delegate, and Present performs its first reload before it is stored.
        /// </summary>
        public void OnSetupElement(ICollectionViewElement element)
        {
            var cell = (element as StorageCollectionItemView);
            
            if(_viewControllers.ContainsKey(cell))
            {
                _viewControllers[cell].Index = element.Index;
                _viewControllers[cell].ReloadData();
            }
            else
            {
                var controller = new TradingItemSelectionCellViewController(cell, this, this, element.Index);
                TradingItemSelectionCellViewController.Present(controller);
                _viewControllers[cell] = controller;
            }
        }
        
        /// <summary>
        /// Has no body; controllers stay in the dictionary for reuse.
        /// </summary>
        public void OnCleanupElement(ICollectionViewElement element)
        {
        }
        
        /// <summary>
        /// Unlike the buy grid, this count follows the data provider.
        /// </summary>
        public int GetElementsCount()
        {
            return _dataProvider.GetSelectableItemsCount();
        }
        
        public string GetElementName(int index)
        {
            return "StorageItemCell";
        }
        
        public string GetStandinName(int index)
        {
            return "----------";
        }
        
        /// <summary>
        /// Each cell uses the grid layout's cell size, and the flexible width and height below are
        /// zero.
        /// </summary>
        public Size GetElementSize(int index)
        {
            var cellSize = _view.Layout.cellSize; 
            
            return new Size(cellSize.x, _view.Layout.cellSize.y);
        }
        
        public Size GetElementMinSize(int index)
        {
            var cellSize = _view.Layout.cellSize;
            return new Size(cellSize.x, _view.Layout.cellSize.y);
        }
        
        public int GetElementFlexibleWidth(int index)
        {
            return 0;
        }
        
        public int GetElementFlexibleHeight(int index)
        {
            return 0;
        }

        /// <summary>
        /// The world event badge image name is the same for every index; the other fields are
        /// looked up per index.
        /// </summary>
        public TradingItemSelectionCellViewControllerConfig GetElementData(int index)
        {
            return new TradingItemSelectionCellViewControllerConfig()
            {
                ItemId = _dataProvider.GetItemId(index),
                Amount = _dataProvider.GetAmount(index),
                Thumbnail = _dataProvider.GetThumbnail(index),
                BadgeTypes = _dataProvider.GetBadgeTypes(index),
                WorldEventBadgeImageName = _dataProvider.WorldEventBadgeImageName,
            };
        }
        
        /// <summary>
        /// A cell controller calls this with its Index, which goes straight to the outer delegate.
        /// </summary>
        public void HandleItemTapped(int index)
        {
            _delegate.SelectItem(index);
        }
    }
}
