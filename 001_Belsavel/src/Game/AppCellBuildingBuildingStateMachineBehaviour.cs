/*
 * Drives a building cell's construction animator state. Entry attaches the progress view
 * controller and shows the bar if time remains. Each update refreshes the visual stage and
 * finishes the timer at zero, and exit detaches the controller and hides the bar.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public class AppCellBuildingBuildingStateMachineBehaviour : AppCellBuildingStateMachineBehaviour
    {
        public override void OnStateUpdate(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            long timeLeft = AppBuildingBehaviour.TimeLeft;
            // The stage is refreshed with the same timeLeft value that the finish check then uses.
            AppBuildingBehaviour.RefreshStage(timeLeft);
            if(timeLeft <= 0)
                AppBuildingBehaviour.FinishBuildingTimer();
        }
        public override void OnStateEnter(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            ContextualCellBehaviour.AddContextualCellBehaviour<AppCellBuildingProgressViewController>(AppBuildingBehaviour);
            if(AppBuildingBehaviour.TimeLeft > 0)
                AppBuildingBehaviour.ShowProgressBar();
        }
        public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            ContextualCellBehaviour.RemoveContextualCellBehaviour<AppCellBuildingProgressViewController>(AppBuildingBehaviour);
            AppBuildingBehaviour.HideProgressBar();
        }
    }
}
