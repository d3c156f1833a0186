/*
 * Produces the flying object destination for a given reward.
 */
using Belsavel.Rewards;

namespace Belsavel.Rewards.FlyingObject
{
    public interface IFlyingObjectTargetFactory {
        IFlyingObjectTarget MakeTarget(IReward reward);
    }
}
