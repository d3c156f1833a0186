using UnityEngine;

namespace Belsavel.Rewards.FlyingObject
{
    /// <summary>
    /// Where a flying object lands, and the size it shrinks to there.
    /// </summary>
    public class FlyingObjectTarget : IFlyingObjectTarget
    {
        public FlyingObjectTarget(Vector2 position, Vector2? size = null)
        {
            Position = position;
            Size = size;
        }

        public Vector2 Position { get; private set; }
        public Vector2? Size { get; private set; }
    }

    /// <summary>
    /// No place to land: the origin, with no size.
    /// </summary>
    public class NullFlyingObjectTarget : IFlyingObjectTarget
    {
        public Vector2 Position
        {
            get { return Vector2.zero; }
        }

        public Vector2? Size
        {
            get { return null; }
        }
    }

    public static class IFlyingObjectTargetExtensions
    {
        /// <summary>
        /// A target is valid unless it is the null target.
        /// </summary>
        public static bool IsValid(this IFlyingObjectTarget target)
        {
            return target != null && !(target is NullFlyingObjectTarget);
        }
    }
}
