/*
 * Loot drop handler that shows rewards through the business mastery reward display as a mystery
 * crate; the drop position is not used.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Loot;
using Belsavel.Rewards;
using Belsavel.Items;

namespace Belsavel.Game
{
    public class MysteryCrateLootDropHandler : ILootDropHandler
    {
        public void ApplyReward(List<IRewardDescriptor> rewards, Vector3 position)
        {
            BusinessMasteryRewardsManager.Instance.ShowRewards(rewards, BusinessMasteryRewardType.MYSTERY_CRATE);
        }
    }
}
