/*
 * Drives a single order cell. The delegate, the set getter and the order stay null until
 * ReloadData pulls the cell's config from the data provider by Index, so ReloadData must run
 * before any button handler. ReloadData maps the order's state, its first requirement, the storage
 * count and the craft queue onto the view's config. The button handlers act through the set's
 * delegate and report back to the collection controller, which redraws the cell and informs the
 * board.
 */
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.GlobalCraftQueue;
using Belsavel.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// Binds one order cell to its order and carries out the cell's buttons: deliver the items in
    /// storage, buy the missing ones with gems, or go make or collect the item.
    /// </summary>
    public class TimedOrderSetItemViewController : ITimedOrderSetItemViewDelegate
    {
        private TimedOrderSetItemView _view;
        private ICollectionElementDataProvider<TimedOrderSetItemViewControllerConfig> _dataProvider;
        private ITimedOrderSetItemViewControllerDelegate _delegate;
        private ITimedOrderSetViewDelegateGetter _timedOrderSetDelegateGetter;
        private IAppTimedOrder _order;

        public TimedOrderSetItemViewController(TimedOrderSetItemView view, ICollectionElementDataProvider<TimedOrderSetItemViewControllerConfig> dataProvider, int index)
        {
            _view = view;
            _dataProvider = dataProvider;
            Index = index;
        }

        public int Index { get; set; }

        public IAppTimedOrder Order { get { return _order; } }

        public TimedOrderSetItemView View { get { return _view; } }

        private ITimedOrderSetViewDelegate TimedOrderSetDelegate
        {
            get { return _timedOrderSetDelegateGetter.TimedOrderSetViewDelegate; }
        }

        public void ReloadData()
        {
            TimedOrderSetItemViewControllerConfig config = _dataProvider.GetElementData(Index);
            _delegate = config.ViewControllerDelegate;
            _timedOrderSetDelegateGetter = config.TimedOrderSetDelegateGetter;
            _order = config.Order;

            // The cell shows only one requirement, so any other requirement of the order stays
            // hidden.
            ItemRequirement requirement = _order.GetAnyRequirement();
            // A negative time means the item is not in the craft queue; IsCraftingOrReady below
            // tests for 0 or more. For example, 30 left gives a ready time of Now + 30.
            long craftTimeLeft = GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().TimeRemainingUntilItemCrafted(requirement.ItemId);

            // A fulfilled order shows as Delivered even if it would also pass IsReadyToDeliver.
            // For the amount, with 5 required, 2 fulfilled and 4 in storage, min(6, 5) gives 5.
            _view.Configure(new TimedOrderSetItemViewConfig
            {
                Mode = _order.IsFulfilled ? TimedOrderSetItemView.Mode.Delivered
                     : _order.IsReadyToDeliver ? TimedOrderSetItemView.Mode.ReadyToDeliver
                     : TimedOrderSetItemView.Mode.InProgress,
                FavorCostSpeedUp = TimedOrderSetDelegate.GetMissingFavorSpeedupCostForOrder(_order.Key),
                ItemImageName = requirement.Thumbnail,
                // Items in storage count toward the order until it is delivered.
                CurrentAmount = Mathf.Min(requirement.GetFulfilledCount() + BoardStorageManager.Instance.GetNumberInStorage(requirement.ItemId), requirement.GetRequiredCount()),
                RequiredCount = requirement.GetRequiredCount(),
                RewardAmount = _order.CoinReward,
                IsCraftingOrReady = craftTimeLeft >= 0,
                TimeWhenCraftReady = TimeUtils.Now + craftTimeLeft,
                Delegate = this
            });
        }

        public void Collect()
        {
            _delegate.OnCollect(_order);
        }

        /// <summary>
        /// An expired set takes no purchase: the player is told, and confirming closes the board.
        /// </summary>
        public void BuyItem()
        {
            if (TimedOrderSetDelegate.IsExpired())
            {
                MessageViewController.Present(new MessageViewController(AppStrings.Instance.StringForKey("TIMED_ORDER_SET:EXPIRED_HEADER"),
                                                                   AppStrings.Instance.StringForKey("TIMED_ORDER_SET:EXPIRED_BODY"),
                                                                   "MessageDialog", null, null, _delegate.OnConfirmExpiredBuy, null, false),
                    ViewPresentation.Immediate);
                return;
            }

            // The cost is read for this order at press time, and affordability is checked before
            // any completion is tried. When the player cannot pay, the gem upsell is shown and the
            // order is left untouched.
            int cost = TimedOrderSetDelegate.GetFavorSpeedupCostForOrder(_order.Key);
            if (!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(cost, CurrencyType.Favor))
            {
                AppUpsellManager.Instance.DisplayGemUpsell(cost);
                return;
            }

            if (TimedOrderSetDelegate.CompleteOrderWithFavor(_order.Key))
            {
                // The cell is redrawn before the board is told, and both steps happen only when
                // the completion succeeds.
                _delegate.ReloadIndex(Index);
                _delegate.OnItemBuy(_order);
            }
        }

        public void PerformAction()
        {
            _delegate.OnItemPerformAction(_order);
        }

        public void DeliverOrder()
        {
            // On a failed completion the cell is not redrawn and no listener is told.
            if (TimedOrderSetDelegate.CompleteOrder(_order.Key))
            {
                _delegate.ReloadIndex(Index);
                _delegate.OnDelivered(_order);
            }
        }
    }
}
