/*
 * Animator state behaviour that labels its state with a TrainAnimationAction and raises
 * OnActionStarted on state entry and OnActionComplete on state exit, which
 * TrainAnimationController listens to.
 */
using UnityEngine;
using System;

namespace Belsavel.Game {

    public class TrainAnimationStateMachineBehaviour : StateMachineBehaviour {

        [SerializeField]
        private TrainAnimationAction _action;
        /// <summary>
        /// Set per state in the Animator asset; both events report this value.
        /// </summary>
        public TrainAnimationAction Action { get { return _action; } }

        // Events
        public event Action<TrainAnimationAction> OnActionStarted = (action) => {};
        public event Action<TrainAnimationAction> OnActionComplete = (action) => {};

        // Unity
        public override void OnStateEnter(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex) {
            OnActionStarted(Action);
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex) {
            OnActionComplete(Action);
        }
    }
}
