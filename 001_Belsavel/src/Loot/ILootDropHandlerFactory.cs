/*
 * Applies dropped rewards given the change event and the item-loot id that produced them.
 */
using System.Collections.Generic;
using Belsavel.Rewards;

namespace Belsavel.Loot
{
    public interface ILootDropHandlerFactory
    {
        void ApplyReward(List<IRewardDescriptor> dropRewards, ILootDropChangeEvent lootDropChangeEvent, int itemLootId);
    }
}
