/*
 * Flying-object config extended with a callback for when the second animation starts.
 */
using System;

namespace Belsavel.Game
{
    public class PartDropFlyingUIObjectConfig : Belsavel.Rewards.FlyingObject.FlyingObjectConfig
    {
        public Action OnSecondAnimationStart;
    }
}
