/*
 * Declares one call, AnimateReward, taking no arguments and returning nothing.
 */
namespace Belsavel.Game
{
    public interface ITimedOrderSetRewardItemViewDelegate
    {
        void AnimateReward();
    }
}
