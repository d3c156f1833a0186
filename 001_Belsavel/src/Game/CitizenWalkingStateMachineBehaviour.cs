/*
 * Animator state in which the citizen walks: entering resumes navigation and plays the walking
 * animation, and leaving pauses navigation, so the citizen moves only while this state is active.
 */
using UnityEngine;

namespace Belsavel.Game
{
    using Belsavel.CellBoard;

    public class CitizenWalkingStateMachineBehaviour : CitizenStateMachineBehaviour, ICTATap
    {
        [SerializeField] private string _ctaStateName;
        [SerializeField] private string _animationName = "walking";

        public override void OnStateEnter(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            Citizen.ResumeNavigation();
            Citizen.Animate(_animationName);
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            Citizen.PauseNavigation();
        }

        public void OnCTATap()
        {

        }
    }
}
