/*
 * Bundles the item view controller delegate, a getter for the set delegate, and the order shown.
 */
using Belsavel.Game.Items;

namespace Belsavel.Game
{
    public struct TimedOrderSetItemViewControllerConfig
    {
        public ITimedOrderSetItemViewControllerDelegate ViewControllerDelegate;
        public ITimedOrderSetViewDelegateGetter TimedOrderSetDelegateGetter;
        public IAppTimedOrder Order;
    }
}
