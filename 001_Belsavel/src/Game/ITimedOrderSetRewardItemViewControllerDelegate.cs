/*
 * Reports a collected reward, with a flag saying whether it was empty.
 */
namespace Belsavel.Game
{
    public interface ITimedOrderSetRewardItemViewControllerDelegate
    {
        void RewardCollected(bool emptyReward);
    }
}
