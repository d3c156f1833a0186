/*
 * Holds one field, the time at which delivery of an order started.
 */
using Belsavel.OrderEntityComponentSystem;

namespace Belsavel.OrderBoard
{
    public class OrderDeliveryComponentMessage
    {
        public long orderDeliveryStartedTime;
    }
}
