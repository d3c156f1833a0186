/*
 * Bundles a quantities array, a reward tier and the dismiss delegate.
 */
namespace Belsavel.Game
{
    public struct TimedOrderSetRewardInfoViewConfig
    {
        public int[] Quantities;
        public int RewardTier;
        public ITimedOrderSetRewardInfoViewDelegate Delegate;
    }
}
