/*
 * Applies a list of reward descriptors at a world position.
 */
using System.Collections.Generic;
using Belsavel.Rewards;
using UnityEngine;

namespace Belsavel.Loot
{
    public interface ILootDropHandler
    {
        void ApplyReward(List<IRewardDescriptor> rewards, Vector3 position);
    }
}
