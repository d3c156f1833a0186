/*
 * Entering the ready-to-finish state adds the tap-to-complete selection component, so a selection
 * can trigger the finish. Leaving it removes that component and then finishes the expansion
 * through the sign behaviour.
 */
using Belsavel.CellBoard;
using Belsavel.Expansion;
using UnityEngine;
using Belsavel.InputHandling;
using Belsavel.Core;

namespace Belsavel.Expansion
{
	public class AppExpansionReadyToFinishStateMachineBehaviour : AppExpansionStateMachineBehaviour
	{
		public override void OnStateEnter (Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			SelectToCompleteExpansionBehaviour.AddSelectToCompleteExpansionBehaviour(AppExpansionBehaviour);
		}

		public override void OnStateExit (Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			SelectToCompleteExpansionBehaviour.RemoveSelectToCompleteExpansionBehaviour(AppExpansionBehaviour);
			AppExpansionBehaviour.FinishExpansion ();
		}
	}
}
