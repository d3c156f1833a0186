/*
 * Carries the number of completed orders as a single integer value.
 */
namespace Belsavel.Game
{
    public interface IOrdersCompletedLootConditionChangeEvent
    {
        int CompletedOrders { get; }
    }
}
