/*
 * Bundles repair time, repair cost and the repair view delegate.
 */
using Belsavel.Game;

namespace Belsavel.Game
{
    public struct TimedOrderSetRepairViewConfig
    {
        public long RepairTime;
        public int RepairCost;
        public ITimedOrderSetRepairViewDelegate Delegate;
    }
}
