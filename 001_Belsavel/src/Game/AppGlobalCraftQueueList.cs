/*
 * Adds a query to the generic global craft queue list: whether some train station queue (category
 * 10) becomes available at exactly the given city hall level.
 */
using Belsavel.GlobalCraftQueue;
using Belsavel.Crafting;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.OrderEntityComponentSystem;
using Belsavel.UserStat;

namespace Belsavel.Game
{
    public class AppGlobalCraftQueueList : BaseGlobalCraftQueueList<AppGlobalCraftQueueMessage, AppGlobalCraftQueueList>
    {
        static int kTrainStationQueueCategory = 10;

        public bool HasTrainQueueUnlockAtCityHallLevel(int level)
        {
            foreach (var queue in GlobalCraftQueues)
            {
                // The level must match exactly. For a queue that needs level 4, asking with 5
                // returns false.
                if (queue.BaseGlobalCraftQueue.category == kTrainStationQueueCategory && queue.requiredCityHallLevel == level)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
