/*
 * Sends each loot drop's rewards to a single interactive reward handler, created on first use and
 * reused afterwards, placing them at the position the change event reports.
 */
using System.Collections.Generic;
using Belsavel.Rewards;

namespace Belsavel.Loot
{
    public class LootDropHandlerFactory : ILootDropHandlerFactory
    {
        private InteractiveRewardLootDropHandler _interactiveRewardLootDropHandler;

        public void ApplyReward(List<IRewardDescriptor> dropRewards, ILootDropChangeEvent lootDropChangeEvent, int itemLootId)
        {
            if (_interactiveRewardLootDropHandler == null)
            {
                _interactiveRewardLootDropHandler = new InteractiveRewardLootDropHandler();
            }

            _interactiveRewardLootDropHandler.ApplyReward(dropRewards, lootDropChangeEvent.DropPosition());
        }
    }
}
