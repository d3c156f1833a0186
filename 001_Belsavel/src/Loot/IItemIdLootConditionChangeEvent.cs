/*
 * A loot condition change event that carries a main and a secondary item id.
 */
namespace Belsavel.Loot
{
    public interface IItemIdLootConditionChangeEvent
    {
        int ItemId { get; }
        int SecondaryItemId { get; }
    }
}
