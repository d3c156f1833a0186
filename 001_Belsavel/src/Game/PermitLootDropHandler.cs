/*
 * Loot drop handler that shows rewards through the business mastery reward display as a permit;
 * the drop position is not used.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Loot;
using Belsavel.Rewards;
using Belsavel.Items;

namespace Belsavel.Game
{
    public class PermitLootDropHandler : ILootDropHandler
    {
        public void ApplyReward(List<IRewardDescriptor> rewardDescriptors, Vector3 position)
        {
            BusinessMasteryRewardsManager.Instance.ShowRewards(rewardDescriptors, BusinessMasteryRewardType.PERMIT);
        }
    }
}
