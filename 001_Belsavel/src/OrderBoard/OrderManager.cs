/*
 * Generic base for order managers. It holds pluggable completion checks and two hook events, and
 * implements paired check and action methods for delivering, completing, speeding up an order's
 * cooldown and buying missing items. Each action runs its check first and returns false, with no
 * side effects, when the check fails. Delivery removes the required items from
 * BoardStorageManager. Completion stores the rewards, promotes the named buffered order to active
 * and deletes the old order. Speed-up and buying spend Type1 currency. The active and buffered
 * order stores are two systems fetched through GetSystem.
 */
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Currency;
using Belsavel.Items;
using Belsavel.OrderEntityComponentSystem;
using Belsavel.CellBoard;
using System;
using System.Collections.Generic;
using Belsavel.Core.GameContext;

namespace Belsavel.OrderBoard
{
    public abstract class OrderManager<TOrder, TActiveOrdersPerBoard, TBufferedOrders, S> : S8SystemManager<S> , IGameContextModel, IOrderManager where TOrder : IOrder where TActiveOrdersPerBoard : ActiveOrdersPerBoard<TOrder> where TBufferedOrders : BufferedOrders<TOrder> where S : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// CanCompleteOrder needs every check to return true, so with an empty list any non-null
        /// order can be completed.
        /// </summary>
        private List<CanCompleteOrderCheck> _canCompleteOrderChecks = new List<CanCompleteOrderCheck>();
        public List<CanCompleteOrderCheck> CanCompleteOrderChecks
        {
            get
            {
                return _canCompleteOrderChecks;
            }
        }

        /// <summary>
        /// The base cost that GetFavorCostToSpeedUpCooldownOnOrder prorates by the time left.
        /// </summary>
        protected abstract int GetBaseFertilizeCostToSpeedUpCooldown();

        protected abstract int GetPartialCompleteFavorCost(TOrder order);

        /// <summary>
        /// Starts as a no-op lambda, so invoking it is never a null call, and the custom add and
        /// remove combine subscribers onto it.
        /// </summary>
        private DeliverOrderHook DeliverOrderHookImpl = (order, time) => {};
        public event DeliverOrderHook DeliverOrderHooks
        {
            add
            {
                DeliverOrderHookImpl = (DeliverOrderHook)Delegate.Combine(DeliverOrderHookImpl, value);
            }
            remove
            {
                DeliverOrderHookImpl = (DeliverOrderHook)Delegate.Remove(DeliverOrderHookImpl, value);
            }
        }
        /// <summary>
        /// Built the same way as the delivery hook; CompleteOrder invokes it only when a next order
        /// was found.
        /// </summary>
        private PrepareOrderToReplaceOrderHook PrepareOrderToReplaceOrderHookImpl = (oldOrder, newOrder, wasDiscarded, time) => {};
        public event PrepareOrderToReplaceOrderHook PrepareOrderToReplaceOrderHooks
        {
            add
            {
                PrepareOrderToReplaceOrderHookImpl = (PrepareOrderToReplaceOrderHook)Delegate.Combine(PrepareOrderToReplaceOrderHookImpl, value);
            }
            remove
            {
                PrepareOrderToReplaceOrderHookImpl = (PrepareOrderToReplaceOrderHook)Delegate.Remove(PrepareOrderToReplaceOrderHookImpl, value);
            }
        }

        /// <summary>
        /// Checks run in list order and stop at the first one that returns false.
        /// </summary>
        public virtual bool CanCompleteOrder(TOrder order, long time)
        {
            if (order == null)
            {
                return false;
            }
            for (var i = 0; i < CanCompleteOrderChecks.Count; ++i)
            {
                var res = CanCompleteOrderChecks[i].Invoke(order, time);
                if (!res)
                {
                    return false;
                }
            }
            return true;
        }

        public virtual bool CanDeliverOrder(TOrder order, long time)
        {
            if (order == null)
            {
                return false;
            }
            // An order can be delivered only once assignedTime plus cooldownDurationSeconds is at
            // or before time. For example, with assigned 1000 and cooldown 300, time 1299 returns
            // false and time 1300 passes.
            if (order.BaseOrder.assignedTime + order.BaseOrder.cooldownDurationSeconds > time)
            {
                return false;
            }

            // Every requirement has to be in storage; one missing item blocks delivery.
            for (int i = 0; i < order.BaseOrder.ItemRequirements.Length; ++i)
            {
                var itemReq = order.BaseOrder.ItemRequirements[i];
                bool hasItem = BoardStorageManager.Instance.HasItem(itemReq);
                if (!hasItem)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false once the cooldown ended strictly before the given time, and a null time
        /// means now.
        /// </summary>
        public virtual bool CanFertilizeCooldownOnOrder(TOrder order, long? time)
        {
            if (order == null)
            {
                return false;
            }
            if (time == null)
            {
                time = TimeUtils.Now;
            }
            if (time != null && order.BaseOrder.assignedTime + order.BaseOrder.cooldownDurationSeconds < time)
            {
                return false;
            }
            int cost = GetFavorCostToSpeedUpCooldownOnOrder(order, time);
            // A zero cost passes without any affordability check.
            return cost == 0 || LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(cost, CurrencyType.Type1);
        }

        public virtual bool CanBuyMissingItemsForOrder(TOrder order)
        {
            if (order == null)
            {
                return false;
            }
            // Buying missing items requires the cooldown to be over, the same as delivery.
            if (order.BaseOrder.assignedTime + order.BaseOrder.cooldownDurationSeconds > TimeUtils.Now)
            {
                return false;
            }
            var cost = GetPartialCompleteFavorCost(order);
            return cost == 0 || LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(cost, CurrencyType.Type1);
        }

        /// <summary>
        /// The time is read once, so the check and the hooks see the same delivery time.
        /// </summary>
        protected bool DeliverOrder(TOrder order, Action callback)
        {
            var deliveryTime = TimeUtils.Now;
            if (!CanDeliverOrder(order, deliveryTime))
            {
                return false;
            }

            for (int i = 0; i < order.BaseOrder.ItemRequirements.Length; ++i)
            {
                var itemReq = order.BaseOrder.ItemRequirements[i];
                //Remove items from storage
                BoardStorageManager.Instance.UnstoreItem(itemReq);
            }

            // Hooks run after the items have been removed from storage.
            DeliverOrderHookImpl(order, deliveryTime);

            if (callback != null)
            {
                callback();
            }

            return true;
        }

        /// <summary>
        /// When shouldDiscard is true, failing completion checks are ignored and no rewards are
        /// stored. An empty or unknown nextOrderHash means nothing is promoted and the callback
        /// receives the default value.
        /// </summary>
        protected bool CompleteOrder(TOrder order, string nextOrderHash, bool shouldDiscard, Action<TOrder> callback)
        {
            if (!CheckIfSystemsExist(typeof(OrderManagerActiveOrdersPerBoardSystem<TOrder, TActiveOrdersPerBoard>), typeof(OrderManagerBufferedOrdersSystem<TOrder, TBufferedOrders>)))
            {
                return false;
            }
            
            var activeOrderSystem = this.GetSystem<OrderManagerActiveOrdersPerBoardSystem<TOrder, TActiveOrdersPerBoard>>();
            var bufferedOrderSystem = this.GetSystem<OrderManagerBufferedOrdersSystem<TOrder, TBufferedOrders>>();

            var time = TimeUtils.Now;
            // Returns false only when the order fails its checks and is not being discarded.
            if (!CanCompleteOrder(order, time) && !shouldDiscard)
            {
                return false;
            }

            if (!shouldDiscard)
            {
                for (int i = 0; i < order.ItemRewards.Length; ++i)
                {
                    var itemReward = order.ItemRewards[i];
                    BoardStorageManager.Instance.StoreBoardItem(itemReward);
                }
            }

            // The next order has to be in the buffer; its hash becomes its key among the active
            // orders.
            var nextOrder = bufferedOrderSystem.GetBufferedOrder(nextOrderHash);
            if (nextOrder != null)
            {
                SetBufferedOrderToActive(nextOrder);
                PrepareOrderToReplaceOrderHookImpl(order, nextOrder, shouldDiscard, time);
            }

            if (callback != null)
            {
                // The callback runs before the old order is deleted, so the callback can still
                // find the old order among the active ones.
                callback(nextOrder);
            }
            if (order != null)
            {
                // Deleted by hash from whichever board holds it.
                activeOrderSystem.DeleteActiveOrder(order.BaseOrder.hash);
            }

            return true;
        }

        /// <summary>
        /// After the charge, the cooldown is set to zero, which lets CanDeliverOrder pass the
        /// timing test at once.
        /// </summary>
        protected bool FertilizeCooldownOnOrder(TOrder order, long? time, Action<int> callback)
        {
            if (!CanFertilizeCooldownOnOrder(order, time))
            {
                return false;
            }
            var cost = GetFavorCostToSpeedUpCooldownOnOrder(order, time);
            // The cost is computed again from the same possibly null time, which again means now.
            LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(cost, CurrencyType.Type1);
            //Set cooldown to 0
            order.BaseOrder.cooldownDurationSeconds = 0;

            if (callback != null)
            {
                callback(cost);
            }
            return true;
        }

        /// <summary>
        /// Charges the prorated partial-complete cost, then fills each requirement up to its
        /// quantity.
        /// </summary>
        protected bool BuyMissingItemsForOrder(TOrder order, Action<int> callback)
        {
            if (!CanBuyMissingItemsForOrder(order))
            {
                return false;
            }
            var cost = GetPartialCompleteFavorCost(order);
            LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(cost, CurrencyType.Type1);

            for (int i = 0; i < order.BaseOrder.ItemRequirements.Length; ++i)
            {
                var itemReq = order.BaseOrder.ItemRequirements[i];
                // Needing 5 with 2 stored gives 3 to store; with 7 stored it gives 0 and nothing
                // is stored. Storage capacity is not checked.
                var numToStock = Math.Max(0, itemReq.quantity - BoardStorageManager.Instance.GetNumberInStorage(itemReq.itemId));
                if(numToStock > 0)
                {
                    BoardStorageManager.Instance.StoreBoardItem(itemReq.itemId, numToStock, checkStorageCapacity:false, sendEvent:true);
                }
            }

            if (callback != null)
            {
                callback(cost);
            }
            return true;
        }

        /// <summary>
        /// Does nothing if either system is missing or the buffer has no order under this hash.
        /// </summary>
        protected void SetBufferedOrderToActive(TOrder order)
        {
            if (!CheckIfSystemsExist(typeof(OrderManagerActiveOrdersPerBoardSystem<TOrder, TActiveOrdersPerBoard>), typeof(OrderManagerBufferedOrdersSystem<TOrder, TBufferedOrders>)))
            {
                return;
            }
            
            var activeOrderSystem = this.GetSystem<OrderManagerActiveOrdersPerBoardSystem<TOrder, TActiveOrdersPerBoard>>();
            var bufferedOrderSystem = this.GetSystem<OrderManagerBufferedOrdersSystem<TOrder, TBufferedOrders>>();

            var key = order.BaseOrder.hash;
            if (!bufferedOrderSystem.HasOrderForKey(key))
            {
                return;
            }
            //Set order time to now, and push into order
            order.BaseOrder.assignedTime = TimeUtils.Now;
            // Setting assignedTime to now restarts the order's cooldown. The order is then added
            // to the current board's set, which is created if needed, and removed from the buffer.
            var orders = activeOrderSystem.GetOrCreateActiveOrdersForBoardId(GameContextModel<BoardMessage,SharedBoard>.Instance.BoardId);
            orders.SetOrderForKey(key, order);

            bufferedOrderSystem.RemoveOrderForKey(key);
        }

        protected virtual int GetFavorCostToSpeedUpCooldownOnOrder(TOrder order, long? time)
        {
            if (time == null)
            {
                time = TimeUtils.Now;
            }
            // With assigned 1000, cooldown 600 and time 1300, timeLeft is 300, which is cast to
            // int for ProratedFertilizeCost.
            long timeLeft = (order.BaseOrder.assignedTime + order.BaseOrder.cooldownDurationSeconds - time.Value);
            return CurrencyConverterFactory.GetFactory().ProratedFertilizeCost(order.BaseOrder.cooldownDurationSeconds, GetBaseFertilizeCostToSpeedUpCooldown(), (int)timeLeft);
        }
    }
}
