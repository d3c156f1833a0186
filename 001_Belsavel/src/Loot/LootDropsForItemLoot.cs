/*
 * Groups loot drops by item loot id. LootDrop returns the stored list, creating an empty one for
 * an unseen id, so callers change that list directly. AddLootDropRewardList appends through it.
 */
using System.Collections;
using System.Collections.Generic;

namespace Belsavel.Loot
{
    public class LootDropsForItemLoot
    {
        Dictionary<int, List<ILootDrop>> _lootDrops = new Dictionary<int, List<ILootDrop>>();

        public List<ILootDrop> LootDrop(int itemLootId)
        {
            if (!_lootDrops.ContainsKey(itemLootId))
            {
                _lootDrops[itemLootId] = new List<ILootDrop>();
            }
            return _lootDrops[itemLootId];
        }

        public void AddLootDropRewardList(List<ILootDrop> lootDrops, int itemLootId)
        {
            LootDrop(itemLootId).AddRange(lootDrops);
        }

        /// <summary>
        /// A plain LootDrop lookup also creates a key, so ids with empty lists are enumerated too.
        /// </summary>
        public IEnumerator<int> GetItemLootIdEnumerator()
        {
            foreach (KeyValuePair<int, List<ILootDrop>> entry in _lootDrops)
            {
                yield return entry.Key;
            }
        }
    }
}
