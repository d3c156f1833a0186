/*
 * Where a flying object lands: a 2D position and an optional size.
 */
using Belsavel.Rewards;
using UnityEngine;

namespace Belsavel.Rewards.FlyingObject
{
    public interface IFlyingObjectTarget {
        Vector2 Position { get; }
        Vector2? Size { get; }
    }
}
