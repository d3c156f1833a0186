using System;
using UnityEngine;

namespace Belsavel.Game
{
    /// <summary>
    /// Animator state behaviour of the timed order set building: entering its state reports the
    /// behaviour's own type, which names the state. TimedOrderSetBehaviour is set when the
    /// building sets up its state machine.
    /// </summary>
    public class AppTimedOrderSetStateMachineBehaviour : StateMachineBehaviour
    {
        public event Action<Type> StateEntered = delegate { };

        public AppTimedOrderSetBehaviour TimedOrderSetBehaviour { get; set; }

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            StateEntered(GetType());
        }
    }
}
