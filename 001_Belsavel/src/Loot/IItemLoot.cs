/*
 * Item loot: its id, its loot entry keys, and a check of a change event at a given time.
 */
namespace Belsavel.Loot
{
    public interface IItemLoot
    {
        bool VerifyChangeEvent(ILootDropChangeEvent changeEvent, long now);
        string[] LootEntryKeys { get; }
        int Id { get; }
    }
}
