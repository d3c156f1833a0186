/*
 * Loot drop handler that shows rewards as flying objects launched from the drop's world position,
 * using the pre-collect apply type.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Loot;
using Belsavel.Rewards;
using Belsavel.Items;

namespace Belsavel.Game
{
    public class FlyingObjectLootDropHandler : ILootDropHandler
    {
        public void ApplyReward(List<IRewardDescriptor> rewardDescriptors, Vector3 worldPosition)
        {
            FlyingObjectManager.Show(rewardDescriptors, worldPosition, RewardApplyType.PRE_COLLECT);
        }
    }
}
