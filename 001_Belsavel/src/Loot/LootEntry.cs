/*
 * Wraps a loot entry message, exposing its key, the loot pool keys it draws from and its level
 * range. Validity is decided by a level-range criteria that all entries share.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Loot
{
    public class LootEntry : ILevelRangeInfo, ILootEntry
    {
        /// <summary>
        /// Built once by the static constructor.
        /// </summary>
        public static Criteria<LootEntry> isValidCriteria;

        private LootEntryMessage _lootEntryMessage;

        public LootEntry(LootEntryMessage message)
        {
            _lootEntryMessage = message;
        }

        static LootEntry()
        {
            isValidCriteria = new Criteria<LootEntry>();
            isValidCriteria.And(new CriterionUserInLevelRange<LootEntry>());
        }

        public string EntryKey
        {
            get
            {
                return _lootEntryMessage.entryKey;
            }
        }

        /// <summary>
        /// Returns the message's own array, so a caller that sorts must copy it first, as
        /// LootManager does.
        /// </summary>
        public string[] LootPoolKeys
        {
            get
            {
                return _lootEntryMessage.lootPoolKeys;
            }
        }

        public int MinLevel
        {
            get
            {
                return _lootEntryMessage.minLevel;
            }
        }

        public int MaxLevel
        {
            get
            {
                return _lootEntryMessage.maxLevel;
            }
        }

        public bool IsValid()
        {
            return isValidCriteria.IsCriterionMet(this);
        }

    }
}
