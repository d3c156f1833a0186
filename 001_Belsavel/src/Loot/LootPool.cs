/*
 * Picks one drop from a loot pool by weight, driven by a hash of a caller string and the user id
 * rather than a random number. GetValidDrops filters the pool's drop ids down to valid drops. When
 * LootManager says any of them must be forced, it narrows the choice to those. SelectReward then
 * walks the weight ranges of the sorted drops to find where the hash lands.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Loot
{
    public class LootPool
    {
        private LootPoolMessage _lootPoolMessage;

        public LootPool(LootPoolMessage message)
        {
            _lootPoolMessage = message;
        }

        public string DropKey
        {
            get
            {
                return _lootPoolMessage.dropKey;
            }
        }

        public int[] LootDropIds
        {
            get
            {
                return _lootPoolMessage.lootDropIds;
            }
        }

        public ILootDrop SelectReward(string hashString, long now)
        {
            List<ILootDrop> validLootDrops;
            int sumDropWeights = GetValidDrops(out validLootDrops, now);

            if (validLootDrops.Count <= 0)
                return null;

            if (sumDropWeights <= 0)
                return null;

            // Sorting by drop id fixes the order of the weight ranges, so a given hash lands on
            // the same drop whatever order the pool lists them in.
            validLootDrops.Sort();

            // E.g. weights 3 (id 1) and 5 (id 2) sum to 8; a hash of 4 is not below 3, drops to 1,
            // which is below 5, and id 2 is picked.
            int hash = MathUtils.ComputeHash(hashString, UserInfo.Instance.Id) % sumDropWeights;
            for (int i=0; i<validLootDrops.Count; ++i)
            {
                ILootDrop lootDrop = validLootDrops[i];

                if (hash < lootDrop.Weight)
                {
                    return lootDrop;
                }
                hash -= lootDrop.Weight;
            }

            return null;
        }

        public int GetValidDrops(out List<ILootDrop> validLootDrops, long now)
        {
            int[] dropIds = LootDropIds;
            List<ILootDrop> forcedDrops = new List<ILootDrop>();
            List<ILootDrop> unforcedDrops = new List<ILootDrop>();

            ILootDropList lootDropList = LootDropListFactory.GetLootDropList();
            int forcedDropSum = 0;
            int unforcedDropSum = 0;

            ILootManager lootManager = Registry<ILootManager>.Instance.NamedObject(LootManager.kLootManagerRegistryKey);

            for (int i = 0; i < dropIds.Length; ++i)
            {
                ILootDrop lootDrop = lootDropList.LoadByLootDropId(dropIds[i]);

                if (!lootDrop.IsValid(now))
                    continue;

                if (lootManager.ShouldForceLootDrop(lootDrop))
                {
                    forcedDrops.Add(lootDrop);
                    forcedDropSum += lootDrop.Weight;
                }
                else
                {
                    unforcedDrops.Add(lootDrop);
                    unforcedDropSum += lootDrop.Weight;
                }
            }

            // Forced drops replace the whole choice; e.g. a forced drop of weight 2 beside an
            // unforced drop of weight 10 leaves only the weight-2 drop, with sum 2.
            if (forcedDrops.Count > 0)
            {
                validLootDrops = forcedDrops;
                return forcedDropSum;
            }

            validLootDrops = unforcedDrops;
            return unforcedDropSum;
        }
    }
}
