/*
 * Receives a single parameterless dismiss call from the reward info view.
 */
using Belsavel.Game;
using UnityEngine;

namespace Belsavel.Game
{
    public interface ITimedOrderSetRewardInfoViewDelegate
    {
        void Dismiss();
    }
}
