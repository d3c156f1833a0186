/*
 * Places an interactive reward at the rect's position on the ground plane: rect x becomes world x,
 * rect y becomes world z, and height is zero.
 */
using Belsavel.Rewards;

namespace Belsavel.Game
{
    using Belsavel.Rewards;
    using UnityEngine;

    public class AppInteractiveRewardPositionFinder : IInteractiveRewardPositionFinder
    {
        public Vector3 PositionForReward(IReward reward, Rect rect)
        {
            return new Vector3(rect.position.x, 0, rect.position.y);
        }
    }
}
