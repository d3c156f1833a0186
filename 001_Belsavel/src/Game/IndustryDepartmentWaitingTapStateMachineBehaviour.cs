/*
 * Animator state that waits for the player to finish a department's construction. While in the
 * state it subscribes to selection and shows a CTA named by ctaStateName. Tapping the CTA or
 * selecting the department's object calls TapToFinishBuilding. Exit unsubscribes and hides the
 * CTA.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.GlobalCraftQueue;
using Belsavel.InputHandling;
using UnityEngine;

namespace Belsavel.Game
{
    public class IndustryDepartmentWaitingTapStateMachineBehaviour : IndustryDepartmentStateMachineBehaviour, ICTATap, ISelectionSubscriber
    {
        [SerializeField]
        private string ctaStateName = string.Empty;

        #region Unity Lifecycle

        public override void OnStateEnter(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            SelectionManager.Instance.AddSubscriber(this);
            // With no name set in the inspector, the class name is used, and the field keeps it
            // for later entries.
            if (string.IsNullOrEmpty(ctaStateName))
            {
                ctaStateName = GetType().Name;
            }
            DepartmentBehaviour.ShowCTA(ctaStateName, this);
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            SelectionManager.Instance.RemoveSubscriber(this);
            DepartmentBehaviour.HideCTA();
        }
        #endregion

        #region ICTATap
        public void OnCTATap()
        {
            FinishBuilding();
        }
        #endregion

        #region Selection Subscription
        public void OnManagedSelection()
        {
            // Called on any selection, so it acts only when the department's own object is the one
            // selected.
            if (SelectionManager.Instance.IsSelected(DepartmentBehaviour.gameObject))
            {
                FinishBuilding();
            }
        }
        
        public void OnManagedDeselection()
        {
        }
        
        public bool IsActive()
        {
            // Always active, but subscribed only between entering and exiting the state.
            return true;
        }
        
        #endregion
        
        private void FinishBuilding()
        {
            DepartmentBehaviour.TapToFinishBuilding();
        }
    }
}
