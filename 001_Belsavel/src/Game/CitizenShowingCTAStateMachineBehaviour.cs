/*
 * Animator state that shows a call-to-action on the citizen for the configured state name while
 * the state is active, registering itself as the tap handler, and reports taps back with that same
 * name.
 */
using UnityEngine;

namespace Belsavel.Game
{
    using Belsavel.CellBoard;
    public class CitizenShowingCTAStateMachineBehaviour : CitizenStateMachineBehaviour, ICTATap
    {
        [SerializeField] private string _ctaStateName = string.Empty;
        [SerializeField] private string _animationName = "waving";

        public override void OnStateEnter(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            Citizen.ShowCTA(_ctaStateName, this);   
            Citizen.Animate(_animationName);
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            Citizen.HideCTA();
        }

        public void OnCTATap()
        {
            Citizen.CTATapped(_ctaStateName);
        }
    }
}
