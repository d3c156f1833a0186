/*
 * Serves as the data provider and callback subscriber for the order collection view, and as the
 * delegate of every cell controller. When a cell is set up, the controller finds or creates that
 * cell's TimedOrderSetItemViewController. The cell controller then pulls its config back through
 * GetElementData. Button actions in a cell come back through the delegate methods and go out
 * through the optional listener properties. AnimateRemainingCoins uses the stored cell controllers
 * to find which views show which orders.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;
using Belsavel.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// Feeds the current orders of the timed order set to the board's order collection, one cell
    /// each, and passes what the cells do on to the board through its listeners.
    /// </summary>
    public class TimedOrderSetItemCollectionViewController : ICollectionElementDataProvider<TimedOrderSetItemViewControllerConfig>, ICollectionElementCallbackSubscriber, ICollectionViewDataProvider, ITimedOrderSetItemViewControllerDelegate
    {
        private TimedOrderSetItemCollectionView _view;
        private ITimedOrderSetViewDelegateGetter _timedOrderSetDelegateGetter;

        /// <summary>
        /// One controller per cell view, kept for the life of this controller so recycled cells
        /// reuse theirs.
        /// </summary>
        private Dictionary<TimedOrderSetItemView, TimedOrderSetItemViewController> _viewControllers = new Dictionary<TimedOrderSetItemView, TimedOrderSetItemViewController>();

        /// <summary>
        /// All listeners are optional. A null listener is skipped, both by Notify and by the two
        /// parameterless callers.
        /// </summary>
        public Action<IAppTimedOrder> ListenerOnItemPerformAction { get; set; }
        public Action ListenerOnExpiredBuy { get; set; }
        public Action<IAppTimedOrder> ListenerOnDeliver { get; set; }
        public Action<IAppTimedOrder> ListenerOnItemBuy { get; set; }
        public Action<IAppTimedOrder> ListenerOnCollect { get; set; }
        public Action ListenerOnCoinAnimationsComplete { get; set; }

        public TimedOrderSetItemCollectionViewController(TimedOrderSetItemCollectionView view, ITimedOrderSetViewDelegateGetter timedOrderSetDelegateGetter)
        {
            _view = view;
            _timedOrderSetDelegateGetter = timedOrderSetDelegateGetter;
        }

        public static void Present(TimedOrderSetItemCollectionViewController controller)
        {
            controller.ShowView();
        }

        private void ShowView()
        {
            _view.Configure(new TimedOrderSetItemCollectionViewConfig
            {
                DataProvider = this,
                CallbackSubscriber = this
            });
        }

        public void Cleanup()
        {
            _view.Cleanup();
        }

        /// <summary>
        /// Read again from the set's delegate on every access, so the count and GetElementData
        /// reflect the current orders.
        /// </summary>
        private List<IAppTimedOrder> Orders
        {
            get { return _timedOrderSetDelegateGetter.TimedOrderSetViewDelegate.GetCurrentOrders(); }
        }

        /// <summary>
        /// Flies the coins of each order from its cell to the HUD; the HUD counts them as they
        /// land. ListenerOnCoinAnimationsComplete runs when the last one has landed, or at once
        /// when no cell shows any of the orders.
        /// </summary>
        public void AnimateRemainingCoins(List<IAppTimedOrder> orders)
        {
            // Matches on order Key, not on object identity, so order objects fetched again still
            // find their cell. Orders that no stored controller holds add no cell.
            var cells = new List<KeyValuePair<IAppTimedOrder, TimedOrderSetItemView>>();
            foreach (TimedOrderSetItemViewController controller in _viewControllers.Values)
            {
                if (orders.Exists(order => order.Key == controller.Order.Key))
                {
                    cells.Add(new KeyValuePair<IAppTimedOrder, TimedOrderSetItemView>(controller.Order, controller.View));
                }
            }

            // The counter is captured by every completion closure. For example, with 3 cells the
            // third landing takes it from 1 to 0 and fires the listener once.
            int animationsLeft = cells.Count;
            if (animationsLeft == 0)
            {
                CoinAnimationsComplete();
                return;
            }

            foreach (var cell in cells)
            {
                CashReward reward = new CashReward(cell.Key.CoinReward);
                // Takes the reward off the displayed total before the flight and adds it back when
                // the coins land, so the total ends where it started but rises only on arrival.
                reward.RemoveFromDisplayValue();

                IFlyingObjectConfig config = FlyingObjectConfigFactoryManager.GetFactory().MakeConfig(reward, cell.Value.transform as RectTransform);
                config.completionCallback = () =>
                {
                    reward.AddToDisplayValue();
                    animationsLeft--;
                    if (animationsLeft == 0)
                    {
                        CoinAnimationsComplete();
                    }
                };
                // Each flight starts from the cell view's transform, cast to RectTransform.
                FlyingObjectViewController.Present(new FlyingObjectViewController(config));
            }
        }

        private void CoinAnimationsComplete()
        {
            if (ListenerOnCoinAnimationsComplete != null)
            {
                ListenerOnCoinAnimationsComplete();
            }
        }

        #region ICollectionElementCallbackSubscriber

        public void OnSetupElement(ICollectionViewElement element)
        {
            TimedOrderSetItemView view = element as TimedOrderSetItemView;
            TimedOrderSetItemViewController controller;
            // The first setup of a view creates its controller. A recycled view keeps its
            // controller, which only gets the new index below.
            if (!_viewControllers.TryGetValue(view, out controller))
            {
                controller = new TimedOrderSetItemViewController(view, this, element.Index);
                _viewControllers[view] = controller;
            }
            // The index must be set before ReloadData, because ReloadData fetches the cell's
            // config by Index.
            controller.Index = element.Index;
            controller.ReloadData();
        }

        public void OnCleanupElement(ICollectionViewElement element)
        {
        }

        #endregion

        #region ICollectionViewDataProvider

        public int GetElementsCount()
        {
            return Orders.Count;
        }

        public string GetElementName(int index)
        {
            return "BoardwalkOrderCell";
        }

        public string GetStandinName(int index)
        {
            return "----------";
        }

        public Size GetElementSize(int index)
        {
            return new Size(_view.Layout.cellSize);
        }

        public Size GetElementMinSize(int index)
        {
            return new Size(_view.Layout.cellSize);
        }

        public int GetElementFlexibleWidth(int index)
        {
            return 0;
        }

        public int GetElementFlexibleHeight(int index)
        {
            return 0;
        }

        #endregion

        /// <summary>
        /// Called back by each cell controller's ReloadData. Passing this object as
        /// ViewControllerDelegate routes the cell's buttons to the methods below.
        /// </summary>
        public TimedOrderSetItemViewControllerConfig GetElementData(int index)
        {
            return new TimedOrderSetItemViewControllerConfig
            {
                ViewControllerDelegate = this,
                TimedOrderSetDelegateGetter = _timedOrderSetDelegateGetter,
                Order = Orders[index]
            };
        }

        #region ITimedOrderSetItemViewControllerDelegate

        public void OnConfirmExpiredBuy()
        {
            if (ListenerOnExpiredBuy != null)
            {
                ListenerOnExpiredBuy();
            }
        }

        public void OnItemPerformAction(IAppTimedOrder order)
        {
            Notify(ListenerOnItemPerformAction, order);
        }

        public void OnItemBuy(IAppTimedOrder order)
        {
            Notify(ListenerOnItemBuy, order);
        }

        public void OnCollect(IAppTimedOrder order)
        {
            Notify(ListenerOnCollect, order);
        }

        public void OnDelivered(IAppTimedOrder order)
        {
            Notify(ListenerOnDeliver, order);
        }

        public void ReloadIndex(int index)
        {
            // Asks the collection view to redraw the cell at this position, which runs
            // OnSetupElement for it again.
            _view.ReloadIndex(index);
        }

        #endregion

        private static void Notify(Action<IAppTimedOrder> listener, IAppTimedOrder order)
        {
            if (listener != null)
            {
                listener(order);
            }
        }
    }
}
