/*
 * When the order manager prepares a replacement order, this records on the new order's discard
 * component whether the previous order was discarded. A new order without that component is left
 * unchanged.
 */
namespace Belsavel.OrderBoard
{
    public class OrderManagerDiscardSystem : OrderManagerSystem
    {
        public OrderManagerDiscardSystem()
        {
        }

        protected override void SetupCallbacks()
        {
            _orderManager.PrepareOrderToReplaceOrderHooks += PrepareOrderToReplaceOrderHook;
        }

        protected void PrepareOrderToReplaceOrderHook(IOrder oldOrder, IOrder newOrder, bool fromDiscard, long time)
        {
            var discardComponent = newOrder.GetComponent<OrderDiscardComponent>();

            if (discardComponent != null)
            {
                discardComponent.PreviousOrderWasDiscarded = fromDiscard;
            }
        }
    }
}
