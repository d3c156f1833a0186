/*
 * Loot drop handler that applies rewards at once with no display. Each descriptor is expanded into
 * rewards by the current reward factory, and every reward is applied in order. The position
 * argument is ignored.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Loot;
using Belsavel.Rewards;
using Belsavel.Items;

namespace Belsavel.Game
{
    public class SilentLootDropHandler : ILootDropHandler
    {
        public void ApplyReward(List<IRewardDescriptor> rewardDescriptors, Vector3 unused)
        {
            for (int i = 0; i < rewardDescriptors.Count; i++)
            {
                // One descriptor can expand into several rewards, and each is applied before the
                // next descriptor is read.
                List<IReward> rewardList = RewardFactoryManager.GetFactory().MakeRewardsWithDescriptor(rewardDescriptors[i]);
                for (int j = 0; j < rewardList.Count; j++)
                {
                    rewardList[j].Apply();
                }
            }
        }
    }
}
