/*
 * Game-context model holding item loot messages keyed by id, with lookups by id and by change
 * event name.
 */
using System.Collections;
using System.Collections.Generic;

using ProtoBuf;

using Belsavel.Core;
using Belsavel.Core.Protobuf;

namespace Belsavel.Loot
{
    [System.Serializable]
    [ProtoContract]
    public class ItemLootList : GameContextModel<ItemLootDictionaryMessage, ItemLootList>, IItemLootList
    {
        public ItemLootMessage this[int id]
        {
            get
            {
                return Data.data[id];
            }
        }

        public bool ContainsKey(int id)
        {
            return Data.data.ContainsKey(id);
        }

        /// <summary>
        /// Checks the key first, so a missing id gives null instead of going through the indexer.
        /// </summary>
        public ItemLootMessage LoadById(int id)
        {
            if (!Data.data.ContainsKey(id))
            {
                return null;
            }
            return this[id];
        }

        /// <summary>
        /// Scans every message with an exact string match and wraps each hit in a new ItemLoot, so
        /// each call returns fresh objects and an empty list when nothing matches.
        /// </summary>
        public List<IItemLoot> LoadByChangeEventName(string changeEvent)
        {
            List<IItemLoot> itemLootsForChangeEvent = new List<IItemLoot>();

            foreach (ItemLootMessage itemLootMessage in ItemLoots)
            {
                if (itemLootMessage.changeEvent == changeEvent)
                {
                    itemLootsForChangeEvent.Add(new ItemLoot(itemLootMessage));
                }
            }

            return itemLootsForChangeEvent;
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
