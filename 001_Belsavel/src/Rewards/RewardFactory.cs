/*
 * Turns a reward descriptor into a list of IReward objects, one per populated field, in this fixed
 * order: cash, cash2, each currency amount, experience, favor, food, stars, energy, unlock item,
 * item, unlock craft, unlock expansion. Numeric fields count only when greater than zero, and the
 * currency list counts only when it is not null. Items go through RewardForItem, which turns an
 * item whose definition carries a reward item into the matching currency-style reward, scaled by
 * the quantity. Otherwise the item stays a plain ItemReward.
 */
using System.Collections.Generic;

using Belsavel.Currency;
using Belsavel.Energy;
using Belsavel.Crafting;
using Belsavel.CellBoard;
using Belsavel.Items;
using Belsavel.Core;

namespace Belsavel.Rewards
{
    public class RewardFactory : IRewardFactory
    {
        public RewardFactory()
        {

        }

        public List<IReward> MakeRewardsWithDescriptor(IRewardDescriptor descriptor)
        {
            // The list is empty when no field qualifies; null is never returned.
            List<IReward> rewardList = new List<IReward>();

            // Zero and negative amounts are skipped, and the same holds for each numeric check
            // below.
            if (descriptor.Cash > 0)
            {
                rewardList.Add(new CashReward(descriptor.Cash));
            }

            if (descriptor.Cash2 > 0)
            {
                rewardList.Add(new Cash2Reward(descriptor.Cash2));
            }

            ICurrencyReward currencyReward = descriptor.CurrencyReward;
            if (currencyReward != null)
            {
                // One CurrencyReward per amount, with no merging even if a currency id repeats.
                foreach (var currencyAmount in currencyReward.CurrencyAmounts)
                {
                    rewardList.Add(new CurrencyReward(currencyAmount));
                }
            }

            if (descriptor.Experience > 0)
            {
                rewardList.Add(new ExperienceReward(descriptor.Experience));
            }

            if (descriptor.FavorPoints > 0)
            {
                rewardList.Add(new FavorReward(descriptor.FavorPoints));
            }

            if (descriptor.Food > 0)
            {
                rewardList.Add(new FoodReward(descriptor.Food));
            }

            if (descriptor.Stars > 0)
            {
                rewardList.Add(new StarsReward(descriptor.Stars));
            }

            if (descriptor.Energy > 0)
            {
                rewardList.Add(new EnergyReward(descriptor.Energy));
            }

            // Ids are treated as set only when greater than zero.
            if (descriptor.UnlockItemId > 0)
            {
                rewardList.Add(new UnlockItemReward(descriptor.UnlockItemId));
            }

            if (descriptor.ItemId > 0)
            {
                IReward itemReward = RewardForItem(descriptor.ItemId, descriptor.ItemQuantity, descriptor.ApplyItemReward, descriptor.CheckStorageCapacity);
                if (itemReward != null)
                {
                    rewardList.Add(itemReward);
                }
            }

            if (descriptor.UnlockCraftId > 0)
            {
                rewardList.Add(new UnlockCraftReward(descriptor.UnlockCraftId));
            }

            if (descriptor.UnlockExpansionId > 0)
            {
                rewardList.Add(new UnlockExpansionReward(descriptor.UnlockExpansionId));
            }

            return rewardList;
        }

        public IReward RewardForItem(int itemId, int itemQuantity, bool applyItemReward, bool checkStorageCapacity)
        {
            var item = ItemFactory.LoadById<ICellBoardItem>(itemId);
            // An invalid item definition is not converted, so it becomes a plain ItemReward with
            // the original arguments.
            if (!item.IsValid())
            {
                return new ItemReward(itemId, itemQuantity, applyItemReward, checkStorageCapacity);
            }

            var rewardItem = item.RewardItem;
            if (rewardItem != null)
            {
                // The item quantity is multiplied by the per-item value; for example 3 items with
                // a rewardValue of 10 and the cash type become CashReward(30).
                int quantity = itemQuantity * rewardItem.rewardValue;
                // Reward types not listed here fall through to a plain ItemReward.
                switch (rewardItem.rewardType)
                {
                case RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_CASH:
                    return new CashReward(quantity);
                case RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_FAVOR:
                    return new FavorReward(quantity);
                case RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_ENERGY:
                    return new EnergyReward(quantity);
                case RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_FOOD:
                    return new FoodReward(quantity);
                case RewardItemMessage.ItemRewardType.ITEM_REWARD_TYPE_EXPERIENCE:
                    return new ExperienceReward(quantity);
                }
            }
            return new ItemReward(itemId, itemQuantity, applyItemReward, checkStorageCapacity);
        }
    }
}
