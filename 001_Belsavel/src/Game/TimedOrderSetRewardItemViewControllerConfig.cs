/*
 * Bundles the parent GameObject, the reward, a balloon color and the collected-reward delegate.
 */
using Belsavel.Rewards;
using UnityEngine;

namespace Belsavel.Game
{
    public struct TimedOrderSetRewardItemViewControllerConfig
    {
        public GameObject ParentObject;
        public IReward Reward;
        public Color BalloonColor;
        public ITimedOrderSetRewardItemViewControllerDelegate Delegate;
    }
}
