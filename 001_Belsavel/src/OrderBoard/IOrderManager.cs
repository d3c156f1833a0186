/*
 * Declares the order manager as a system manager. It exposes delivery and replacement hooks as
 * events and keeps completion checks in a list. Each delegate type receives the order or orders
 * involved and a time value.
 */
using System.Collections.Generic;
using Belsavel.OrderEntityComponentSystem;

namespace Belsavel.OrderBoard
{
    public delegate bool CanCompleteOrderCheck(IOrder order, long time);
    public delegate void DeliverOrderHook(IOrder order, long time);
    public delegate void PrepareOrderToReplaceOrderHook(IOrder oldOrder, IOrder newOrder, bool fromDiscard, long time);

    public interface IOrderManager : IS8SystemManager {
        event DeliverOrderHook DeliverOrderHooks;
        event PrepareOrderToReplaceOrderHook PrepareOrderToReplaceOrderHooks;

        /// <summary>
        /// Completion checks live in a list rather than an event, because each check returns a
        /// bool. Callers can add or remove checks directly and then evaluate each one.
        /// </summary>
        List<CanCompleteOrderCheck> CanCompleteOrderChecks { get; }
    }
}
