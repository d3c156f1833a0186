/*
 * Reads and writes the delivery start time held in the order's OrderDeliveryComponentMessage data
 * source.
 */
using Belsavel.Items;
using Belsavel.OrderEntityComponentSystem;

namespace Belsavel.OrderBoard
{
    public class OrderDeliveryComponent : OrderComponent<OrderDeliveryComponentMessage>
    {
        public long orderDeliveryStartedTime
        {
            get
            {
                return DataSource.orderDeliveryStartedTime;
            }
            set
            {
                DataSource.orderDeliveryStartedTime = value;
            }
        }

        /// <summary>
        /// A value of zero or less counts as not started.
        /// </summary>
        public bool HasOrderDeliveryStartedTime()
        {
            return orderDeliveryStartedTime > 0;
        }
    }
}
