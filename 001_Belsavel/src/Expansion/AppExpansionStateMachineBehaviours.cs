/*
 * Gives the app's expansion state machine behaviours typed access to the sign behaviour and
 * implements the expanding state. While expanding, a progress view is shown only if the timer
 * still has time left, and the sign art is hidden. Each update checks whether the timer has run
 * out and the expansion is committed, and at that point the sign finishes the timer.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Game;
using UnityEngine;

namespace Belsavel.Expansion
{
	public abstract class AppExpansionStateMachineBehaviour : ExpansionStateMachineBehaviour
	{
		public AppExpansionSignBehaviour AppExpansionBehaviour {
			get {
				// Throws InvalidCastException if the animator's expansion behaviour is not an
				// AppExpansionSignBehaviour.
				return (AppExpansionSignBehaviour)ExpansionBehaviour;
			}
		}
	}

	public class AppExpansionExpandingStateMachineBehaviour : AppExpansionStateMachineBehaviour
	{
		// Keep track of the AppContextualCellBehaviour we add so we can remove only that component and not destroy ProgressIndicator if it exists elsewhere in the stack.
		private bool _didShowProgressViewController = false;

		public override void OnStateUpdate (Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			// Both conditions are needed: an expired timer does not finish the expansion until the
			// quest-driven commit has happened.
			if (AppExpansionBehaviour.TimeLeft <= 0 && AppExpansionBehaviour.AppExpansionModel.ExpansionCommitted) {
				AppExpansionBehaviour.FinishExpansionTimer ();
			}
		}

		public override void OnStateEnter (Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			if(AppExpansionBehaviour.TimeLeft > 0) {
				ContextualCellBehaviour.AddContextualCellBehaviour<AppExpansionProgressViewController>(AppExpansionBehaviour);
				_didShowProgressViewController = true;
			}

			AppExpansionBehaviour.ShowExpansionSign(false);
		}

		public override void OnStateExit (Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			if (_didShowProgressViewController) {
				ContextualCellBehaviour.RemoveContextualCellBehaviour<AppExpansionProgressViewController>(AppExpansionBehaviour);
			}
		}
	}
}
