/*
 * A loot condition change event that carries the craft id it concerns.
 */
namespace Belsavel.Loot
{
    public interface ICraftIdLootConditionChangeEvent
    {
        int CraftId { get; }
    }
}
