/*
 * Abstract base for orders: an S8Entity built from an OrderMessage, whose subclasses supply the
 * base order message and the item rewards.
 */
using Belsavel.Items;
using Belsavel.OrderEntityComponentSystem;

namespace Belsavel.OrderBoard
{
    public abstract class Order : S8Entity<OrderMessage>, IOrder
    {
        public Order(OrderMessage orderMessage) : base(orderMessage)
        {
        }

        public abstract OrderMessage BaseOrder { get; }

        public abstract ItemQuantity[] ItemRewards { get; }
    }
}
