/*
 * Builds rewards through the default factory and then swaps in app-specific subclasses. Plain
 * unlock-item rewards become AppUnlockItemReward. Item rewards whose item's reward type is not XP,
 * coin, gem, mastery XP or population become AppItemReward. Initialize registers this component as
 * the reward factory once. InitializeBeforeLogin runs the same path, and the status properties
 * report no error and no failure.
 */
using System.Collections.Generic;
using UnityEngine;

using Belsavel.Core.Initialization;
using Belsavel.Items;
using Belsavel.Rewards;

namespace Belsavel.Game
{
	public class AppRewardFactory : MonoBehaviour, IInitializable, IRewardFactory
	{
        #region IRewardFactory implementation

        public List<IReward> MakeRewardsWithDescriptor(IRewardDescriptor descriptor)
        {
            var rewards = RewardFactoryManager.GetDefaultFactory().MakeRewardsWithDescriptor(descriptor);

            for (int i = 0; i < rewards.Count; ++i)
            {
                var reward = rewards[i];
                // These are exact type checks, so subclasses of these types are left as they are.
                // Each replacement is appended at the end and i is stepped back, so the element
                // that slid into slot i is still visited. The appended app rewards fail both
                // checks when the loop reaches them. Replaced rewards therefore move to the end of
                // the list.
                if (reward.GetType() == typeof(UnlockItemReward))
                {
                    rewards.Remove(reward);
                    // The replacement takes the descriptor's UnlockItemId rather than anything
                    // from the removed reward.
                    rewards.Add(new AppUnlockItemReward(descriptor.UnlockItemId));
                    --i;
                }
                else if (reward.GetType() == typeof(ItemReward))
                {
                    // The item is loaded from the descriptor's ItemId. An item with no RewardItem
                    // keeps the default reward.
                    var item = ItemFactory.LoadById<ICellBoardItem>(descriptor.ItemId);
                    var itemReward = item.RewardItem;
                    if (itemReward == null)
                    {
                        continue;
                    }

                    if (itemReward.rewardType != RewardItemMessage.ItemRewardType.XP &&
                        itemReward.rewardType != RewardItemMessage.ItemRewardType.Coin &&
                        itemReward.rewardType != RewardItemMessage.ItemRewardType.Gem &&
                        itemReward.rewardType != RewardItemMessage.ItemRewardType.MasteryXP &&
                        itemReward.rewardType != RewardItemMessage.ItemRewardType.Population)
                    {
                        rewards.Remove(reward);
                        rewards.Add(new AppItemReward(descriptor.ItemId, descriptor.ItemQuantity, descriptor.ApplyItemReward, descriptor.CheckStorageCapacity));
                        --i;
                    }
                }
            }

            return rewards;
        }
        #endregion

        public void Initialize()
        {
            if (_isInitialized)
            {
                return;
            }

            // The _isInitialized guard means repeat calls, including those through
            // InitializeBeforeLogin, register the factory only once.
            RewardFactoryManager.SetFactory(this);
            _isInitialized = true;
        }

        /// <summary>
        /// Used by non-GCM instances to proceed with the logic that all factories initialize on GCM._isInitialized = true
        /// </summary>
        public void InitializeBeforeLogin()
        {
            Initialize();
        }

        public string InitializeErrorMessage
        {
            get { return null; }
        }
	
        public bool InitializedFailed
        {
            get { return false; }
        }

        public bool IsInitialized
        {
            get { return _isInitialized; }
        }

        private bool _isInitialized = false;
    }
}
