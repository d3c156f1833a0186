/*
 * An order entity: its base order message and item rewards, with component access from IS8Entity.
 */
using Belsavel.Items;
using Belsavel.OrderEntityComponentSystem;

namespace Belsavel.OrderBoard
{
    public interface IOrder : IS8Entity {
        OrderMessage BaseOrder { get; }
        ItemQuantity[] ItemRewards { get; }
    }
}
