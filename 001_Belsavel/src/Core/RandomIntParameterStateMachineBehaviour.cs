/*
 * Writes a random integer into a named animator parameter at one chosen moment. That moment is
 * entering or leaving the state this behaviour is attached to, or entering or leaving its
 * sub-state machine. Each of the four callbacks checks setTiming, and only the matching one calls
 * SetRandomValue.
 */
using UnityEngine;

namespace Belsavel.Core
{
    public class RandomIntParameterStateMachineBehaviour : StateMachineBehaviour
    {
        public enum SetParameterTiming
        {
            OnEnter,
            OnExit,
            OnStateMachineEnter,
            OnStateMachineExit
        }

        public string parameterName;
        public int minValue;
        public int maxValue;
        public SetParameterTiming setTiming = SetParameterTiming.OnEnter;

        public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
        {
            if (setTiming == SetParameterTiming.OnStateMachineEnter)
            {
                SetRandomValue(animator);
            }
        }

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (setTiming == SetParameterTiming.OnEnter)
            {
                SetRandomValue(animator);
            }
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (setTiming == SetParameterTiming.OnExit)
            {
                SetRandomValue(animator);
            }
        }

        public override void OnStateMachineExit(Animator animator, int stateMachinePathHash)
        {
            if (setTiming == SetParameterTiming.OnStateMachineExit)
            {
                SetRandomValue(animator);
            }
        }

        private void SetRandomValue(Animator animator)
        {
            // Unity's integer Random.Range excludes its upper bound, so adding 1 makes maxValue
            // reachable: minValue 1 and maxValue 3 yield 1, 2 or 3.
            int randomInt = Random.Range(minValue, maxValue + 1);
            animator.SetInteger(parameterName, randomInt);
        }
    }
}
