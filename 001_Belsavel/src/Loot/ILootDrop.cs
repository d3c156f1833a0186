/*
 * A weighted loot drop with id, maximum rolls, weight and reward key, a validity check at a given
 * time, and its reward. IComparable lets drops be sorted.
 */
using System;
using Belsavel.Rewards;

namespace Belsavel.Loot
{
    public interface ILootDrop : IComparable
    {
        int LootDropId { get; }
        int MaxRolls { get; }
        int Weight { get; }
        string LootDropRewardKey { get; }

        bool IsValid(long now);
        IRewardDescriptor GetReward();
    }
}
