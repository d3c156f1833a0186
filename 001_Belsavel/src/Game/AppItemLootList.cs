/*
 * Looks up item-loot messages in the game-context dictionary data, either by id or by change-event
 * name. LoadById checks for the key before indexing and returns null for unknown ids; the indexer
 * has no such check. LoadByChangeEventName scans every message and wraps each match in a new
 * AppItemLoot.
 */
using System.Collections;
using Belsavel.Core;
using System.Collections.Generic;
using Belsavel.Loot;

namespace Belsavel.Game
{
    public class AppItemLootList : GameContextModel<AppItemLootDictionaryMessage, AppItemLootList>, IItemLootList
    {
        public AppItemLootMessage this[int id]
        {
            get { return Data.data[id]; }
        }

        public bool ContainsKey(int id)
        {
            return Data.data.ContainsKey(id);
        }

        public AppItemLootMessage LoadById(int id)
        {
            if (!Data.data.ContainsKey(id))
            {
                return null;
            }

            return this[id];
        }

        /// <summary>
        /// String equality here is exact and case-sensitive, and no match gives an empty list. The
        /// wrappers are new on each call, so each one builds its own shared loot.
        /// </summary>
        public List<IItemLoot> LoadByChangeEventName(string changeEvent)
        {
            List<IItemLoot> eventLoots = new List<IItemLoot>();
            foreach (AppItemLootMessage li in ItemLoots)
            {
                if (li.SharedItemLoot.changeEvent == changeEvent)
                {
                    eventLoots.Add(new AppItemLoot(li));
                }
            }

            return eventLoots;
        }

        public ICollection ItemLoots
        {
            get
            {
                return Data.data.Values;
            }
        }
    }
}
