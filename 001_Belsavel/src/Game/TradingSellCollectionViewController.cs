/*
 * Feeds the sell slot collection view and owns one TradingSellCellViewController per cell view.
 * The view asks it for the slot count, the element prefab name and the sizes. Each cell controller
 * asks it for its slot config, which is built fresh from the data provider on every call. When the
 * view sets up an element, a known cell view gets its controller's Index updated and reloaded, and
 * a new cell view gets a new controller, which is presented.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Game.Trade;
using System.Collections.Generic;
using Belsavel.CellBoard;

namespace Belsavel.Game
{
    public class TradingSellCollectionViewController : ICollectionElementDataProvider<TradingSellCellViewControllerConfig>, ICollectionElementCallbackSubscriber, ICollectionViewDataProvider
    {
        private TradingSellCollectionView _view;
        private ITradingSellCellViewControllerDelegate _cellDelegate;
        private ITradingSellCollectionViewControllerDataProvider _dataProvider;

        /// <summary>
        /// Keyed by cell view, so controllers follow reused views rather than slot indices. Entries
        /// are not removed in OnCleanupElement.
        /// </summary>
        private Dictionary<TradingSellCellView, TradingSellCellViewController> _viewControllers = new Dictionary<TradingSellCellView, TradingSellCellViewController>(); 

        public TradingSellCollectionViewController(TradingSellCollectionView inView, ITradingSellCollectionViewControllerDataProvider inDataProvider, ITradingSellCellViewControllerDelegate inCellDelegate)
        {
            _view = inView;
            _cellDelegate = inCellDelegate;
            _dataProvider = inDataProvider;
        }

        public static void Present(TradingSellCollectionViewController controller)
        {
            controller.ShowView();
        }

        private void ShowView()
        {
            _view.Configure(new TradingSellCollectionViewConfig()
            {
                dataProvider = this,
                subscriber = this
            });
        }

        public void Cleanup()
        {
            _view.Cleanup();
        }

        public void OnSetupElement(ICollectionViewElement element)
        {
            TradingSellCellView view = element as TradingSellCellView;
            if (_viewControllers.ContainsKey(view))
            {
                // Index is updated before ReloadData so the reused cell loads the data of its new
                // slot.
                _viewControllers[view].Index = element.Index;
                _viewControllers[view].ReloadData();
            }
            else
            {
                TradingSellCellViewController controller = new TradingSellCellViewController(view, this, _cellDelegate, element.Index);
                TradingSellCellViewController.Present(controller);
                _viewControllers[view] = controller;
            }
        }

        public void OnCleanupElement(ICollectionViewElement element)
        {
            TradingSellCellView view = element as TradingSellCellView;
            if (_viewControllers.ContainsKey(view))
            {
                // Only unregisters the controller's refresh callback; the controller stays in the
                // map for the next setup of the same view.
                _viewControllers[view].Cleanup();
            }
        }

        public int GetElementsCount()
        {
            // Every slot up to MaxSlots is listed, whatever its mode.
            return _dataProvider.MaxSlots;
        }

        public string GetElementName(int index)
        {
            return "SellProductCell";
        }

        public string GetStandinName(int index)
        {   
            return "----------";
        }

        public Size GetElementSize(int index)
        {
            // The preferred and minimum sizes both equal the grid's cell size, and the flexible
            // sizes below are 0, so every cell keeps a fixed size.
            Vector2 cellSize = _view.Layout.cellSize;
            return new Size(cellSize.x, _view.Layout.cellSize.y);
        }

        public Size GetElementMinSize(int index)
        {
            Vector2 cellSize = _view.Layout.cellSize;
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

        public TradingSellCellViewControllerConfig GetElementData(int index)
        {
            // A new config is built on each call, so a reload always sees the provider's current
            // mode, sale item and unlock price. The unlock price is the same for every index.
            return new TradingSellCellViewControllerConfig()
            {
                SlotMode = _dataProvider.GetSlotMode(index),
                SaleItem = _dataProvider.GetSaleItem(index),
                UpgradePrice = _dataProvider.SlotUnlockPrice
            };
        }
    }
}
