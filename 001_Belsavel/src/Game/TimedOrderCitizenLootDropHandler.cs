/*
 * Loot drop handler that spawns timed-order citizens carrying the given rewards at the drop's
 * world position.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Loot;
using Belsavel.Rewards;
using Belsavel.Items;

namespace Belsavel.Game
{
    public class TimedOrderCitizenLootDropHandler : ILootDropHandler
    {
        public void ApplyReward(List<IRewardDescriptor> rewards, Vector3 position)
        {
            CitizenManager.Instance.TimedOrderCitizens.Spawn(rewards, position);
        }
    }
}
