/*
 * Shows each reward descriptor through the interactive reward manager at one shared world
 * position, making one Show call per reward in list order with the pre-collect apply type.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Rewards;

namespace Belsavel.Loot
{
    [System.Serializable]
    public class InteractiveRewardLootDropHandler : ILootDropHandler
    {
        public InteractiveRewardLootDropHandler()
        {
        }

        public void ApplyReward(List<IRewardDescriptor> rewards, Vector3 position)
        {
            for (int i = 0; i < rewards.Count; i++)
            {
                IRewardDescriptor rewardDescriptor = rewards[i];
                InteractiveRewardManager.Instance.Show(rewardDescriptor, position, RewardApplyType.PRE_COLLECT, null);
            }
        }
    }
}
