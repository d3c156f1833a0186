/*
 * Holds the loot tables and per-user roll counts, and turns loot entry keys into selected drops
 * and rewards. InitGameContextModel builds three game-context lists: entries and pools cached as
 * system data, and roll tracking cached as user data. Selection starts from an entry key and rolls
 * that entry's pools in sorted key order, each with a hash string derived from a caller prefix. It
 * follows any drop that names another pool, and the final drop updates the roll counts for its
 * pool. LootPool calls back into ShouldForceLootDrop through the registry key, and
 * GiveRewardsForLootDrops hands the rewards to lootDropHandlerFactory.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Loot
{
    [System.SerializableAttribute]
    public class LootManager : Singleton<LootManager>, IGameContextModel, ILootManager
    {
        /// <summary>
        /// Key under which the manager is found in Registry&lt;ILootManager&gt;; LootPool uses it
        /// to reach ShouldForceLootDrop, and OnDestroy removes it.
        /// </summary>
        public const string kLootManagerRegistryKey = "ILootManager";
        private const string kLootEntryGCModelKey = "LootEntry";
        private const string kLootPoolGCModelKey = "LootPool";
        private const string kUserLootTrackingGCModelKey = "UserLootTracking";

        /// <summary>
        /// Must be assigned before GiveRewardsForLootDrops runs, because that method calls
        /// ApplyReward on it for each item loot id.
        /// </summary>
        public ILootDropHandlerFactory lootDropHandlerFactory;

        [SerializeField]
        private LootEntryList _lootEntryList;
        [SerializeField]
        private LootPoolList _lootPoolList;
        [SerializeField]
        private UserLootTrackingList _userLootTrackingList;

        protected override void OnDestroy()
        {
            // Each list is disposed and cleared before the registry entry goes away, and the
            // singleton base runs its own teardown last.
            if (_lootEntryList != null)
            {
                _lootEntryList.Dispose();
                _lootEntryList = null;
            }

            if (_lootPoolList != null)
            {
                _lootPoolList.Dispose();
                _lootPoolList = null;
            }

            if (_userLootTrackingList != null)
            {
                _userLootTrackingList.Dispose();
                _userLootTrackingList = null;
            }

            Registry<ILootManager>.Instance.Unregister(LootManager.kLootManagerRegistryKey);

            base.OnDestroy();
        }

        public void GiveRewardsForLootDrops(LootDropsForItemLoot lootDropsForItemLoot, ILootDropChangeEvent lootDropChangeEvent)
        {
            // For each item loot id, the rewards of its drops are collected into a fresh list and
            // applied as one batch, so rewards from different item loots are never mixed.
            IEnumerator<int> itemLootIdEnumerator = lootDropsForItemLoot.GetItemLootIdEnumerator();
            while (itemLootIdEnumerator.MoveNext())
            {
                int itemLootId = itemLootIdEnumerator.Current;
                List<ILootDrop> lootDropsList = lootDropsForItemLoot.LootDrop(itemLootId);
                List<Rewards.IRewardDescriptor> rewardDescriptorsForThisItemLootList = new List<Rewards.IRewardDescriptor>();

                for (int listIndex = 0; listIndex < lootDropsList.Count; listIndex++)
                {
                    ILootDrop lootDrop = lootDropsList[listIndex];

                    Rewards.IRewardDescriptor rewardDescriptor = lootDrop.GetReward();
                    rewardDescriptorsForThisItemLootList.AddIfNotNull(rewardDescriptor);
                }

                lootDropHandlerFactory.ApplyReward(rewardDescriptorsForThisItemLootList, lootDropChangeEvent, itemLootId);
            }
        }

        public Dictionary<int, int> FindLootDropIdsForLootDrops(LootDropsForItemLoot lootDropsForItemLoot,
            ILootDropChangeEvent lootDropChangeEvent)
        {
            // Counts how often each drop id appears across all item loots; e.g. drops 5 and 7 for
            // one item and 5 for another give {5: 2, 7: 1}.
            Dictionary<int, int> lootDroppedCountDict = new Dictionary<int, int>();

            IEnumerator<int> itemLootIdEnumerator = lootDropsForItemLoot.GetItemLootIdEnumerator();
            while (itemLootIdEnumerator.MoveNext())
            {
                int itemLootId = itemLootIdEnumerator.Current;
                List<ILootDrop> lootDropsList = lootDropsForItemLoot.LootDrop(itemLootId);

                for (int listIndex = 0; listIndex < lootDropsList.Count; listIndex++)
                {
                    ILootDrop lootDrop = lootDropsList[listIndex];

                    int dropId = lootDrop.LootDropId;
                    int dropCount = 1;

                    if (lootDroppedCountDict.ContainsKey(dropId))
                    {
                        dropCount += lootDroppedCountDict[dropId];
                    }

                    lootDroppedCountDict[dropId] = dropCount;
                }
            }

            return lootDroppedCountDict;
        }

        public void SelectLootForLootEntries(List<string> lootEntryKeys, string hashStringPrefix, List<ILootDrop> outLootDropIds, long now)
        {
            // This is the caller's list, not a copy, so the sort reorders it in place. Sorting
            // makes each key's hash suffix independent of input order; e.g. keys [b, a] with
            // prefix p roll a with p0 and b with p1.
            List<string> sortedEntryKeys = lootEntryKeys;
            sortedEntryKeys.Sort();
            int lootPoolIndex = 0;

            foreach (string key in sortedEntryKeys)
            {
                string hashString = hashStringPrefix + (lootPoolIndex++);
                SelectLootForLootEntry(key, hashString, outLootDropIds, now);
            }
        }

        public void SelectLootForItemLootEntries(List<ItemLootEntry> itemLootEntries, string hashStringPrefix, LootDropsForItemLoot outLootDrops, long now)
        {
            // Sorted by entry key for the same reason; each entry gets its own drop list, stored
            // under its itemLootId even when nothing was selected.
            itemLootEntries.Sort( (ItemLootEntry i1, ItemLootEntry i2) => { return i1.lootEntryKey.CompareTo(i2.lootEntryKey); } );
            int lootPoolIndex = 0;
            for (int itemIterator = 0; itemIterator < itemLootEntries.Count; ++itemIterator)
            {
                ItemLootEntry entry = itemLootEntries[itemIterator];
                string hashString = hashStringPrefix + (lootPoolIndex++);
                List<ILootDrop> itemLootDrops = new List<ILootDrop>();
                SelectLootForLootEntry(entry.lootEntryKey, hashString, itemLootDrops, now);
                outLootDrops.AddLootDropRewardList(itemLootDrops, entry.itemLootId);
            }
        }

        public bool IsLootEntryKeyValid(string lootEntryKey)
        {
            // LoadByEntryKey falls back to NullLootEntry, whose IsValid is false, so an unknown
            // key returns false rather than failing.
            ILootEntry lootEntry = _lootEntryList.LoadByEntryKey(lootEntryKey);
            return lootEntry.IsValid();
        }

        public void SelectLootForLootEntry(string lootEntryKey, string hashStringPrefix, List<ILootDrop> outLootDrops, long now)
        {
            ILootEntry lootEntry = _lootEntryList.LoadByEntryKey(lootEntryKey);
            if (lootEntry == null)
            {
                return;
            }

            if (!lootEntry.IsValid())
            {
                return;
            }

            // The pool keys are copied before sorting so the entry's message array keeps its
            // order; each pool's position in sorted order becomes its hash suffix.
            List<string> sortedPoolKeys = new List<string>(lootEntry.LootPoolKeys);
            sortedPoolKeys.Sort();
            int lootPoolIndex = 0;

            foreach (string lootPoolKey in sortedPoolKeys)
            {
                string hashString = hashStringPrefix + (lootPoolIndex++);

                // Pools visited in this chain; a fresh list for each starting pool means cycle
                // detection never spans different pools of the entry.
                List<string> touchedPools = new List<string>();

                LootPool lootPool = _lootPoolList.LoadByDropKey(lootPoolKey);
                if (lootPool == null)
                {
                    continue;
                }

                ILootDrop lootDrop = lootPool.SelectReward(hashString, now);
                if (lootDrop == null)
                {
                    continue;
                }

                bool isCyclic = false;
                // A drop with a reward key sends the roll on to the named pool and appends that
                // pool's key to the hash string, so each hop rolls differently. E.g. prefix x with
                // first pool A gives x0, and a hop to B rolls with x0B. A drop pointing back to A
                // makes x0BA, finds A already touched and marks the chain cyclic.
                while (lootDrop.LootDropRewardKey != null)
                {
                    touchedPools.Add(lootPool.DropKey);
                    lootPool = _lootPoolList.LoadByDropKey(lootDrop.LootDropRewardKey);
                    // A missing pool ends the chain with lootPool null, so nothing is granted for
                    // this starting pool.
                    if (lootPool == null)
                        break;

                    hashString += lootPool.DropKey;

                    if (touchedPools.Contains(lootPool.DropKey))
                    {
                        isCyclic = true;
                        break;
                    }

                    lootDrop = lootPool.SelectReward(hashString, now);
                    if (lootDrop == null)
                        break;
                }

                // A drop is granted only when its chain ends in a drop without a reward key, and
                // roll counts are updated only for the last pool, not for the pools passed
                // through.
                if (!isCyclic && lootPool != null && lootDrop != null)
                {
                    UpdateNumRollsAfterLootPoolDrop(lootPool, lootDrop.LootDropId, now);
                    outLootDrops.Add(lootDrop);
                }

            }
        }

        public bool ShouldForceLootDrop(ILootDrop lootDrop)
        {
            // Drops without a positive MaxRolls are never forced; otherwise a drop is forced once
            // its miss count reaches MaxRolls - 1. E.g. MaxRolls 3 forces the drop after two
            // misses, guaranteeing it by the third roll, and MaxRolls 1 forces it even with no
            // tracking record.
            if(lootDrop.MaxRolls <= 0)
            {
                return false;
            }

            UserLootTracking tracking = _userLootTrackingList.LoadByDropId(lootDrop.LootDropId);
             int numRolled = 0;
            if(tracking != null)
            {
                numRolled = tracking.NumRolled;
            }

            return numRolled >= (lootDrop.MaxRolls - 1);
        }

        protected void UpdateNumRollsAfterLootPoolDrop(LootPool lootPool, int selectedLootDropId, long now)
        {
            // Each valid drop in the pool with a positive MaxRolls has its tracking updated, reset
            // if it was the drop selected and counted up otherwise. E.g. with drop 10 (MaxRolls 3)
            // and drop 11 (MaxRolls 0), selecting 11 raises the count for 10 and leaves 11
            // untracked.
            foreach(int lootDropId in lootPool.LootDropIds)
            {
                ILootDrop lootDrop = LootDropListFactory.GetLootDropList().LoadByLootDropId(lootDropId);

                if(lootDrop.MaxRolls <= 0)
                {
                    continue;
                }

                if(!lootDrop.IsValid(now))
                {
                    continue;
                }

                _userLootTrackingList.UpdateOrAddUserLootTracking(lootDrop.LootDropId, selectedLootDropId);
            }
        }

        public void InitGameContextModel(IGameContextController gcController)
        {
            // Makes sure a LootChangeEventHandler is attached to this GameObject before the lists
            // are created.
            LootChangeEventHandler lootChangeEventHandler = gameObject.GetOrAddComponent<LootChangeEventHandler>();

            // Each list gets its game-context property name and is marked optional before
            // InitGameContextModel; entries and pools use the System cache, and tracking uses the
            // User cache.
            _lootEntryList = new LootEntryList();
            _lootEntryList.PropertyName = LootManager.kLootEntryGCModelKey;
            _lootEntryList.Optional = true;
            _lootEntryList.InitGameContextModel(gcController);
            _lootEntryList.CacheType = CacheDataType.System;

            _lootPoolList = new LootPoolList();
            _lootPoolList.PropertyName = LootManager.kLootPoolGCModelKey;
            _lootPoolList.Optional = true;
            _lootPoolList.InitGameContextModel(gcController);
            _lootPoolList.CacheType = CacheDataType.System;

            _userLootTrackingList = new UserLootTrackingList();
            _userLootTrackingList.PropertyName = LootManager.kUserLootTrackingGCModelKey;
            _userLootTrackingList.Optional = true;
            _userLootTrackingList.InitGameContextModel(gcController);
            _userLootTrackingList.CacheType = CacheDataType.User;
        }

#region LootEntryList
        [System.SerializableAttribute]
        private class LootEntryList : GameContextModel<LootEntryListMessage>
        {
            [SerializeField]
            private Dictionary<string, LootEntry> _lootEntryMap = new Dictionary<string, LootEntry>();

            /// <summary>
            /// Never returns null: a missing key yields a NullLootEntry that carries that key, so
            /// callers can call IsValid directly.
            /// </summary>
            public ILootEntry LoadByEntryKey(string entryKey)
            {
                ILootEntry lootEntry = _lootEntryMap.GetValueOrDefault(entryKey);

                if (lootEntry == null)
                {
                    lootEntry = new NullLootEntry(entryKey);
                }

                return lootEntry;
            }

            protected override void HandleDataUpdated(LootEntryListMessage data)
            {
                // Each update replaces the whole map. Null data or values leave the map empty, and
                // a duplicate entry key makes Dictionary.Add throw ArgumentException partway
                // through.
                _lootEntryMap.Clear();

                if (data == null || data.values == null)
                {
                    return;
                }

                for (int i = 0; i < data.values.Length; i++)
                {
                    LootEntry lootEntry = new LootEntry(data.values[i]);
                    _lootEntryMap.Add(lootEntry.EntryKey, lootEntry);
                }
            }
        }
#endregion

#region LootPoolList
        [System.SerializableAttribute]
        private class LootPoolList : GameContextModel<LootPoolListMessage>
        {
            [SerializeField]
            private Dictionary<string, LootPool> _lootPoolMap = new Dictionary<string, LootPool>();

            /// <summary>
            /// Unlike the entry lookup, a missing key returns null here, and SelectLootForLootEntry
            /// checks for it.
            /// </summary>
            public LootPool LoadByDropKey(string dropKey)
            {
                return _lootPoolMap.GetValueOrDefault(dropKey);
            }

            protected override void HandleDataUpdated(LootPoolListMessage data)
            {
                // Uses the same full replacement as the entry list, so duplicate drop keys throw.
                _lootPoolMap.Clear();

                if (data == null || data.values == null)
                {
                    return;
                }

                for (int i = 0; i < data.values.Length; i++)
                {
                    LootPool lootPool = new LootPool(data.values[i]);
                    _lootPoolMap.Add(lootPool.DropKey, lootPool);
                }
            }
        }
#endregion

#region UserLootTrackingList
        [System.SerializableAttribute]
        public class UserLootTrackingList : GameContextModel<UserLootTrackingListMessage>
        {
            [SerializeField]
            private Dictionary<int, UserLootTracking> _userLootTrackingMap = new Dictionary<int, UserLootTracking>();

            public UserLootTracking LoadByDropId(int dropId)
            {
                return _userLootTrackingMap.GetValueOrDefault(dropId);
            }

            public void UpdateOrAddUserLootTracking(int lootDropId, int rolledLootDropId)
            {
                // A drop seen for the first time gets a new record, built from its id and 0 and
                // stored in the map, before the roll is applied to it.
                UserLootTracking ult = _userLootTrackingMap.GetValueOrDefault(lootDropId);
                if(ult == null)
                {
                    UserLootTrackingMessage message = new UserLootTrackingMessage(lootDropId, 0);
                    ult = new UserLootTracking(message);
                    _userLootTrackingMap[lootDropId] = ult;
                }

                ult.TrackLootRolled(rolledLootDropId);
            }

            protected override void HandleDataUpdated(UserLootTrackingListMessage data)
            {
                // Incoming data replaces all in-memory roll counts, including counts changed
                // locally by UpdateOrAddUserLootTracking.
                _userLootTrackingMap.Clear();

                if (data == null || data.values == null)
                {
                    return;
                }

                for (int i = 0; i < data.values.Length; i++)
                {
                    UserLootTracking userLootTracking = new UserLootTracking(data.values[i]);
                    _userLootTrackingMap.Add(userLootTracking.DropId, userLootTracking);
                }
            }
        }
#endregion
    }
}
