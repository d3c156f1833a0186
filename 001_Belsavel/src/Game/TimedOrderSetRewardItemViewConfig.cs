/*
 * Bundles reward image and amount, balloon color, an empty flag and the animate delegate.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public struct TimedOrderSetRewardItemViewConfig
    {
        public string RewardImage;
        public int RewardAmount;
        public Color BalloonColor;
        public bool IsEmpty;
        public ITimedOrderSetRewardItemViewDelegate Delegate;
    }
}
