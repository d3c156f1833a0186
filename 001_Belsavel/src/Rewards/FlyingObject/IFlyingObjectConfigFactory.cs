/*
 * Builds a flying object config for a reward from a RectTransform, a world position with Bounds,
 * or a world position with an optional size.
 */
using UnityEngine;

namespace Belsavel.Rewards.FlyingObject
{
    public interface IFlyingObjectConfigFactory
    {
        IFlyingObjectConfig MakeConfig(IReward reward, RectTransform source);
        IFlyingObjectConfig MakeConfig(IReward reward, Vector3 worldPosition, Bounds bounds);
        IFlyingObjectConfig MakeConfig(IReward reward, Vector3 worldPosition, Vector2? size = null);
    }
}
