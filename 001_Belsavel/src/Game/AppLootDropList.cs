/*
 * Holds the current loot drops keyed by LootDropId, rebuilt from each game-context data update,
 * and serves them to the loot system by id or by enumeration. Constructing an instance registers
 * it with LootDropListFactory.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Loot;

namespace Belsavel.Game
{
    public class AppLootDropList : GameContextModel<AppLootDropListMessage>, IEnumerable<ILootDrop>, ILootDropList
    {
        Dictionary<int, AppLootDrop> _lootDropMap = new Dictionary<int, AppLootDrop>();

        public AppLootDropList()
        {
            LootDropListFactory.SetLootDropList(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public ILootDrop LoadByLootDropId(int lootDropId)
        {
            return _lootDropMap.GetValueOrDefault(lootDropId);
        }

        /// <summary>
        /// The map is cleared first, so null data or null values leave the list empty rather than
        /// stale. If two entries share a LootDropId, the later one replaces the earlier.
        /// </summary>
        protected override void HandleDataUpdated(AppLootDropListMessage data)
        {
            _lootDropMap.Clear();
            if (data == null || data.values == null)
            {
                return;
            }

            for (int i = 0; i < data.values.Length; i++)
            {
                AppLootDrop appLootDrop = new AppLootDrop(data.values[i]);
                _lootDropMap[appLootDrop.LootDropId] = appLootDrop;
            }
        }

        /// <summary>
        /// Yields in dictionary order, which is not defined by insertion; callers that need an
        /// order can sort, since AppLootDrop is IComparable.
        /// </summary>
        public IEnumerator<ILootDrop> GetEnumerator()
        {
            foreach (var e in _lootDropMap)
            {
                yield return e.Value;
            }
        }
    }
}
