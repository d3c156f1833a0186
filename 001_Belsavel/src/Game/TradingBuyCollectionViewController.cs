/*
 * Supplies the trading buy grid as both its data provider and its element callback subscriber. It
 * creates one TradingBuyCellViewController per cell view and gives each the sale item at its index
 * together with a shared cell delegate. Cell views that the collection reuses keep their
 * controller and only receive a new Index and a reload.
 */
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.UI;
using System;
using System.Collections.Generic;

namespace Belsavel.Game
{
    public class TradingBuyCollectionViewController : ICollectionElementDataProvider<TradingBuyCellViewControllerConfig>, ICollectionElementCallbackSubscriber, ICollectionViewDataProvider
    {
        TradingBuyCollectionView                                   _view;
        
        ITradingBuyCellViewControllerDelegate                      _cellDelegate;
        ITradingBuyCollectionViewControllerDataProvider            _dataProvider;
        /// <summary>
        /// Keyed by the cell view instance, so a reused cell maps back to the controller already
        /// bound to it.
        /// </summary>
        Dictionary<TradingBuyCellView, TradingBuyCellViewController>   _viewControllers = new Dictionary<TradingBuyCellView, TradingBuyCellViewController>();
        
        public TradingBuyCollectionViewController(TradingBuyCollectionView inView, ITradingBuyCollectionViewControllerDataProvider inDataProvider, ITradingBuyCellViewControllerDelegate inCellDelegate)
        {
            _view = inView;
            _cellDelegate = inCellDelegate;
            _dataProvider = inDataProvider;
        }
        
        public static void Present(TradingBuyCollectionViewController controller)
        {
            controller.ShowView();
        }
        
        void ShowView()
        {
            _view.Configure(new TradingBuyCollectionViewConfig()
            {
                dataProvider = this,
                subscriber = this
            });
        }
        
        public void Cleanup()
        {
            _view.Cleanup();
        }

        /// <summary>
        /// The cast assumes every element is a TradingBuyCellView. An existing controller is
        /// pointed at the element's new index and reloaded. A new one is presented, which runs its
        /// first reload, and is then stored.
        /// </summary>
        public void OnSetupElement(ICollectionViewElement element)
        {
            var cell = (element as TradingBuyCellView);
            
            if(_viewControllers.ContainsKey(cell))
            {
                _viewControllers[cell].Index = element.Index;
                _viewControllers[cell].ReloadData();
            }
            else
            {
                var controller = new TradingBuyCellViewController(cell, this, element.Index);
                TradingBuyCellViewController.Present(controller);
                _viewControllers[cell] = controller;
            }
        }
        
        /// <summary>
        /// Clears the cell controller's refresh registration but keeps its dictionary entry, so the
        /// same cell reuses that controller on a later setup.
        /// </summary>
        public void OnCleanupElement(ICollectionViewElement element)
        {
            var cell = (element as TradingBuyCellView);
            
            if(_viewControllers.ContainsKey(cell))
            {
                _viewControllers[cell].Cleanup();
            }
        }
        
        /// <summary>
        /// The grid reports 8 elements whatever number of sale items the data provider holds.
        /// </summary>
        public int GetElementsCount()
        {
            return 8;
        }
        
        public string GetElementName(int index)
        {
            return "BuyProductCell";
        }
        
        public string GetStandinName(int index)
        {
            return "----------";
        }
        
        /// <summary>
        /// Every element takes the grid layout's cell size, with no flexible growth.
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
        /// Cell controllers call this during ReloadData, and each call builds a new config from the
        /// data provider's sale item at that index.
        /// </summary>
        public TradingBuyCellViewControllerConfig GetElementData(int index)
        {
            return new TradingBuyCellViewControllerConfig()
            {
                TradingPostSaleItem = _dataProvider.GetTradingPostSaleItem(index),
                Delegate = _cellDelegate
            };
        }
    }
}
