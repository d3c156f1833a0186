/*
 * Game-context model that turns each loot drop message into a BaseLootDrop keyed by its id.
 * Constructing an instance registers it with LootDropListFactory, so the most recently constructed
 * list becomes the shared one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Loot
{
    [Serializable]
    public class LootDropList : GameContextModel<LootDropListMessage>, ILootDropList, IEnumerable<ILootDrop>
    {
        private Dictionary<int, BaseLootDrop> _lootDropMap = new Dictionary<int, BaseLootDrop>();

        public LootDropList()
        {
            LootDropListFactory.SetLootDropList(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public ILootDrop LoadByLootDropId(int lootDropId)
        {
            // Unknown ids give null rather than throwing.
            return _lootDropMap.GetValueOrDefault(lootDropId);
        }

        protected override void HandleDataUpdated(LootDropListMessage data)
        {
            // Clearing first means a null update leaves the map empty, while a repeated id within
            // one update makes Dictionary.Add throw.
            _lootDropMap.Clear();

            if(data == null || data.values == null)
            {
                return;
            }

            for (int i = 0; i < data.values.Length; i++)
            {
                BaseLootDrop lootDrop = new BaseLootDrop(data.values[i]);
                _lootDropMap.Add(lootDrop.LootDropId, lootDrop);
            }
        }

        /// <summary>
        /// Hides the base enumerator so that foreach yields the built loot drops in map order.
        /// </summary>
        public new IEnumerator<ILootDrop> GetEnumerator()
        {
            foreach (KeyValuePair<int, BaseLootDrop> entry in _lootDropMap)
            {
                yield return entry.Value;
            }
        }
    }
}
