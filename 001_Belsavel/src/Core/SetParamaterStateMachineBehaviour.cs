/*
 * Sets one animator parameter to a configured value at a chosen moment: entering or leaving the
 * attached state, or entering or leaving the sub-state machine. Each callback passes its own
 * timing to SetParameterIfNecessary. That method acts only when the passed timing matches the
 * configured one. It then writes the int, float or bool value, or fires the trigger, according to
 * parameterType.
 */
using UnityEngine;

namespace Belsavel.Core
{
    public class SetParamaterStateMachineBehaviour : StateMachineBehaviour
    {
        public SetParameterTiming timing;
        public ParameterType parameterType;
        public string parameterName;
        public int intValue;
        public float floatValue;
        public bool boolValue;
        
        public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
        {
            SetParameterIfNecessary(SetParameterTiming.OnStateMachineEnter, animator);
        }

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
           SetParameterIfNecessary(SetParameterTiming.OnStateEnter, animator);
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            SetParameterIfNecessary(SetParameterTiming.OnStateExit, animator);
        }

        public override void OnStateMachineExit(Animator animator, int stateMachinePathHash)
        {
            SetParameterIfNecessary(SetParameterTiming.OnStateMachineExit, animator);
        }

        private void SetParameterIfNecessary(SetParameterTiming timing, Animator animator)
        {
            // Compares the field with the argument of the same name; without the this. prefix, the
            // argument would be compared with itself and the check would always pass.
            if (this.timing != timing)
            {
                return;
            }
            switch (parameterType) 
            {
                case ParameterType.Int:
                    animator.SetInteger(parameterName, intValue);
                    break;
                case ParameterType.Float:
                    animator.SetFloat(parameterName, floatValue);
                    break;
                case ParameterType.Bool:
                    animator.SetBool(parameterName, boolValue);
                    break;
                // A trigger takes no value, so the value fields are ignored for this parameter
                // type.
                case ParameterType.Trigger:
                    animator.SetTrigger(parameterName);
                    break;
            }
        }
    }
}
