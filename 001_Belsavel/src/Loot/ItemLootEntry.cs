/*
 * Pairs one loot entry key with the id of the item loot that listed it.
 */
namespace Belsavel.Loot
{
    public class ItemLootEntry
    {
        public string lootEntryKey;
        public int itemLootId;

        public ItemLootEntry(string lootEntryKey, int itemLootId)
        {
            this.lootEntryKey = lootEntryKey;
            this.itemLootId = itemLootId;
        }
    }
}
