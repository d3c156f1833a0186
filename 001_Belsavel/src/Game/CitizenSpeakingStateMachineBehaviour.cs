/*
 * Animator state that plays the configured animation (cheering by default) and shows the citizen's
 * speech bubble on entry, hiding the bubble when the state is left.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public class CitizenSpeakingStateMachineBehaviour : CitizenStateMachineBehaviour
    {
        [SerializeField] private string _animationName = "cheering";

        public override void OnStateEnter(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            Citizen.Animate(_animationName);
            Citizen.ShowSpeechBubble();
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            Citizen.HideSpeechBubble();
        }
    }
}
