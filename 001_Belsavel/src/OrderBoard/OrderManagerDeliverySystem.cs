/*
 * Gates order completion on a maturity timer. Delivering an order stamps its delivery start time,
 * and the completion check passes once that time plus the maturity duration is reached.
 * Fertilizing skips the remaining wait by spending premium currency and setting the maturity
 * duration to zero. Both paths need the order to carry delivery and maturity components and a
 * recorded start time.
 */
using Belsavel.Currency;

namespace Belsavel.OrderBoard
{
    public class OrderManagerDeliverySystem : OrderManagerSystem
    {
        public OrderManagerDeliverySystem()
        {
        }

        /// <summary>
        /// Checks eligibility first and then spends the cost in premium currency. It then sets
        /// maturityDuration to zero, so the completion check passes at once, since any time at or
        /// after the start time then counts as fulfilled.
        /// </summary>
        public bool FertilizeMaturityOnOrder(IOrder order, long time)
        {
            if (!CanFertilizeMaturityOnOrder(order, time))
            {
                return false;
            }

            int cost = GetMaturityFertilizeCost(order, time);

            bool hasBeenSuccessfull = LegacyCurrencyManagerFactory.GetCurrencyManager()
                    .SpendCurrency(cost, CurrencyType.PREMIUM);

            var orderMaturityComponent = order.GetComponent<OrderMaturityComponent>();

            orderMaturityComponent.maturityDuration = 0;

            return true;
        }

        protected bool CanFertilizeMaturityOnOrder(IOrder order, long time)
        {
            if (!order.CheckIfComponentsExist(typeof (OrderDeliveryComponent), typeof (OrderMaturityComponent)))
                return false;

            var delivery = order.GetComponent<OrderDeliveryComponent>();
            var maturity = order.GetComponent<OrderMaturityComponent>();

            if (!delivery.HasOrderDeliveryStartedTime())
                return false;

            // Example: an order started at 1000 with a duration of 300 has a fulfill time of 1300.
            // Fertilizing is allowed up to and including 1300, so at exactly 1300 both this check
            // and the completion check pass.
            long orderFulfillTime = delivery.orderDeliveryStartedTime + maturity.maturityDuration;

            if (time > orderFulfillTime)
                return false;

            int cost = GetMaturityFertilizeCost(order, time);

            if (cost < 0)
                return false;

            if (!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(cost, CurrencyType.PREMIUM))
                return false;

            return true;
        }

        /// <summary>
        /// Returns zero for every order and time, so the affordability check and the spend both use
        /// a cost of zero.
        /// </summary>
        protected int GetMaturityFertilizeCost(IOrder order, long time)
        {
            return 0;
        }

        protected override void SetupCallbacks()
        {
            _orderManager.CanCompleteOrderChecks.Add(CanCompleteOrderCheck);

            _orderManager.DeliverOrderHooks += DeliverOrderHook;
        }

        protected bool CanCompleteOrderCheck(IOrder order, long time)
        {
            if (!order.CheckIfComponentsExist(typeof (OrderDeliveryComponent), typeof (OrderMaturityComponent)))
                return false;

            var delivery = order.GetComponent<OrderDeliveryComponent>();
            var maturity = order.GetComponent<OrderMaturityComponent>();

            if (!delivery.HasOrderDeliveryStartedTime())
                return false;

            long orderFulfillTime = delivery.orderDeliveryStartedTime + maturity.maturityDuration;

            if (time < orderFulfillTime)
                return false;

            return true;
        }

        protected void DeliverOrderHook(IOrder order, long time)
        {
            var delivery = order.GetComponent<OrderDeliveryComponent>();

            if (delivery != null)
            {
                delivery.orderDeliveryStartedTime = time;
            }
        }
    }
}
