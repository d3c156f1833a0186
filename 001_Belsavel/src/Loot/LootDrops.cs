/*
 * Wraps loot drop messages as read-only objects that loot pools choose from. BaseLootDrop exposes
 * the message fields and checks validity against a shared level-range criteria built once in the
 * static constructor. It orders itself by drop id and turns its item or currency payload into a
 * cached reward descriptor, while LootDropItemReward builds the item form of that descriptor.
 */
using System;
using Belsavel.Core;
using Belsavel.Core.AppConstants;
using Belsavel.Core.Protobuf;
using Belsavel.Currency;
using Belsavel.Rewards;

namespace Belsavel.Loot
{
    public class BaseLootDrop : ILevelRangeInfo, IComparable, ILootDrop
    {
        /// <summary>
        /// Shared by every BaseLootDrop and built once by the static constructor with a single
        /// CriterionUserInLevelRange check.
        /// </summary>
        public static Criteria<BaseLootDrop> isValidCriteria;

        private BaseLootDropMessage _lootDropMessage;
        private IRewardDescriptor _cachedReward;

        public BaseLootDrop(BaseLootDropMessage message)
        {
            _lootDropMessage = message;
        }

        static BaseLootDrop()
        {
            isValidCriteria = new Criteria<BaseLootDrop>();
            isValidCriteria.And(new CriterionUserInLevelRange<BaseLootDrop>());
        }

        public int LootDropId
        {
            get
            {
                return _lootDropMessage.id;
            }
        }

        public string DropKey
        {
            get
            {
                return _lootDropMessage.dropKey;
            }
        }

        public int MaxRolls
        {
            get
            {
                return _lootDropMessage.maxRolls;
            }
        }

        public int Weight
        {
            get
            {
                return _lootDropMessage.weight;
            }
        }

        /// <summary>
        /// Names another loot pool to roll in place of granting this drop; it is null when the
        /// message has no key reward, and that ends the chain in LootManager.
        /// </summary>
        public string LootDropRewardKey
        {
            get
            {
                if(_lootDropMessage.keyRewardMessage == null)
                {
                    return null;
                }

                return _lootDropMessage.keyRewardMessage.dropKey;
            }
        }

        public IRewardDescriptor GetReward()
        {
            // A non-null reward is built once and reused; a null result is not cached, so the
            // check runs again on each call.
            if (_cachedReward != null)
            {
                return _cachedReward;
            }

            if (_lootDropMessage.itemRewardMessage == null && _lootDropMessage.currencyGroupRewardMessage == null)
            {
                return null;
            }

            if(_lootDropMessage.itemRewardMessage != null)
            {
                LootDropItemReward lootDropItemReward = new LootDropItemReward(_lootDropMessage.itemRewardMessage);
                _cachedReward = lootDropItemReward.GetReward();
            }

            // When both item and currency messages are present, this assignment replaces the item
            // reward, so the currency reward is the one returned.
            if (_lootDropMessage.currencyGroupRewardMessage != null)
            {
                GameCurrencyReward gameCurrencyReward = new GameCurrencyReward(_lootDropMessage.currencyGroupRewardMessage);
                _cachedReward = new RewardDescriptor() { CurrencyReward = gameCurrencyReward };
            }

            return _cachedReward;
        }

        public int MinLevel
        {
            get
            {
                return _lootDropMessage.minLevel;
            }
        }

        public int MaxLevel
        {
            get
            {
                return _lootDropMessage.maxLevel;
            }
        }

        public bool IsValid(long now)
        {
            return isValidCriteria.IsCriterionMet(this);
        }

        /// <summary>
        /// Gives List.Sort in LootPool.SelectReward an order by drop id; the cast throws
        /// InvalidCastException if other is not a BaseLootDrop.
        /// </summary>
        public int CompareTo(Object other)
        {
            BaseLootDrop otherDrop = (BaseLootDrop)other;
            return LootDropId.CompareTo(otherDrop.LootDropId);
        }
    }

    public class LootDropItemReward
    {
        private LootDropItemRewardMessage _message;

        public LootDropItemReward(LootDropItemRewardMessage message)
        {
            _message = message;
        }

        public IRewardDescriptor GetReward()
        {
            RewardDescriptor itemLootRewardDescriptor = new RewardDescriptor();
            itemLootRewardDescriptor.ItemId = _message.itemId;
            itemLootRewardDescriptor.ItemQuantity = _message.itemQuantity;
            // The storage-capacity flag is read from the shared constants each time a descriptor
            // is built.
            itemLootRewardDescriptor.CheckStorageCapacity = GameContextModel<ISharedConstants, SharedConstants>.Instance.CheckStorageCapacityForLoot;
            return itemLootRewardDescriptor;
        }
    }
}
