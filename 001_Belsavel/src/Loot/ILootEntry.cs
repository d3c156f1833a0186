/*
 * A loot entry: its key, the loot pool keys it points to, and a validity check.
 */
namespace Belsavel.Loot
{
    public interface ILootEntry
    {
        string EntryKey { get; }
        string[] LootPoolKeys { get; }
        bool IsValid();
    }
}
