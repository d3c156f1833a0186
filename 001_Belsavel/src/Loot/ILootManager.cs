using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Loot
{
    /// <summary>
    /// Rolls and grants loot; selection is deterministic given the hash prefix and time.
    /// </summary>
    public interface ILootManager
    {
        /// <summary>
        /// Returns counts per loot drop id without granting anything.
        /// </summary>
        Dictionary<int, int> FindLootDropIdsForLootDrops(LootDropsForItemLoot lootDropsForItemLoot, ILootDropChangeEvent lootDropChangeEvent);
        void GiveRewardsForLootDrops(LootDropsForItemLoot lootDropsForItemLoot, ILootDropChangeEvent lootDropChangeEvent);

        /**
         *  This selects all items to drop for a list of loot entry keys (eg. [$pie, $cake])
         *
         *  It will select arbitrarily a loot drop from those belonging to each loot entry key, taking into account
         *  the weights of the possible loot drops
         *
         *  Parameters:
         *    lootEntryKeys - The loot entries to roll for
         *    hashStringPrefix - This is only used in selecting the loot drop at a random known output
         *                       This prefix will be appended to all drops rolled to control deterministicness
         *
         *  Outputs:
         *    outLootDrops - list of all the loot drops chosen from the passed in loot entry keys
         */
        void SelectLootForLootEntries(List<string> lootEntryKeys, string hashStringPrefix, List<ILootDrop> outLootDropIds, long now);

        /**
        *  This selects all items to drop for a loot entry
        *
        *  Parameters:
        *    lootEntryKey - The loot entry to roll for from ex. $pie, $cake
        *    hashStringPrefix - This is only used in selecting the loot drop at a random known output
        *                       This prefix will be appended to all drops rolled to control deterministicness
        *
        *  Outputs:
        *    outLootDrops - list of all the loot drops chosen from the passed in loot entry key
        */
        void SelectLootForLootEntry(string lootEntryKey, string hashStringPrefix, List<ILootDrop> outLootDrops, long now);
        /// <summary>
        /// Same as the per-entry selection, grouped by item loot into outLootDrops.
        /// </summary>
        void SelectLootForItemLootEntries(List<ItemLootEntry> itemLootEntries, string hashStringPrefix, LootDropsForItemLoot outLootDrops, long now);

        /// <summary>
        /// Forced drops bypass the weighted roll.
        /// </summary>
        bool ShouldForceLootDrop(ILootDrop lootDrop);
    }
}
