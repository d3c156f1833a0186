/*
 * Loot entry that LootManager returns for unknown entry keys. It keeps the requested key but has
 * no pools and a 0–0 level range, and it is never valid, so selection stops before reaching any
 * pool.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Loot
{
    public class NullLootEntry : ILevelRangeInfo, ILootEntry
    {
        private string _entryKey;

        public NullLootEntry(string entryKey)
        {
            _entryKey = entryKey;
        }

        public string EntryKey
        {
            get
            {
                return _entryKey;
            }
        }

        public string[] LootPoolKeys
        {
            get
            {
                // A new empty array is returned on every call.
                return new string[]{};
            }
        }

        public int MinLevel
        {
            get
            {
                return 0;
            }
        }

        public int MaxLevel
        {
            get
            {
                return 0;
            }
        }

        public bool IsValid()
        {
            return false;
        }

    }
}
