/*
 * Animator state for a department under construction. On entry it attaches a
 * ContextualCellBehaviour for the building-progress view and waits for the department's entity
 * items to load before creating a progress bar. On exit it unsubscribes, dismisses the bar and
 * removes that contextual behaviour. Each update asks the department to refresh its animator state
 * once no time is left.
 */
using Belsavel.CellBoard;
using UnityEngine;

namespace Belsavel.Game
{
    public class IndustryDepartmentBuildingStateMachineBehaviour : IndustryDepartmentStateMachineBehaviour
    {
        private const string kProgressContainerName = "ProgressContainer";

        private ProgressBarViewController _progressBarViewController;
        
        public override void OnStateEnter(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            ContextualCellBehaviour.AddContextualCellBehaviour<AppCellBuildingProgressViewController>(DepartmentBehaviour);
            DepartmentBehaviour.OnEntityItemsLoaded += HandleContainerLoaded;
        }

		public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            DepartmentBehaviour.OnEntityItemsLoaded -= HandleContainerLoaded;

            if (_progressBarViewController != null)
            {
                _progressBarViewController.Dismiss();
                _progressBarViewController = null;
            }
            ContextualCellBehaviour.RemoveContextualCellBehaviour<AppCellBuildingProgressViewController>(DepartmentBehaviour);
        }

        private void HandleContainerLoaded()
        {
            // The null check keeps repeated load events from creating more than one bar.
            if (_progressBarViewController == null)
            {
                // The bar goes under a child named ProgressContainer when one exists, otherwise
                // under the department's own transform.
                var progressContainer = DepartmentBehaviour.transform.Find(kProgressContainerName);
                if (progressContainer == null)
                {
                    progressContainer = DepartmentBehaviour.transform;
                }

                _progressBarViewController = new ProgressBarViewController(progressContainer.gameObject, DepartmentBehaviour.TimeLeft, DepartmentBehaviour.Maturity);
                ProgressBarViewController.PresentViewAtBottomOfHierarchy(_progressBarViewController);
            }
        }

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            // Checked on every update, so the refresh is requested each frame until the animator
            // leaves this state.
            if (DepartmentBehaviour.TimeLeft <= 0)
            {
                DepartmentBehaviour.RefreshAnimatorState();
            }
        }
    }
}
