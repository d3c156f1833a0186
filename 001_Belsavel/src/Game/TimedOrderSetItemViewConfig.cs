/*
 * Bundles an item view's mode, speed-up favor cost, image, current, required and reward amounts,
 * crafting flag, craft-ready time and delegate.
 */
namespace Belsavel.Game
{
    public struct TimedOrderSetItemViewConfig
    {
        public TimedOrderSetItemView.Mode Mode;
        public int FavorCostSpeedUp;
        public string ItemImageName;
        public int CurrentAmount;
        public int RequiredCount;
        public int RewardAmount;
        public bool IsCraftingOrReady;
        public long TimeWhenCraftReady;

        public ITimedOrderSetItemViewDelegate Delegate;
    }
}
