/*
 * While the animator is in the idle state, the sign's game object carries an
 * AppExpansionViewController contextual behaviour. Entering the state attaches it and exiting
 * detaches it, so the two callbacks must stay paired.
 */
using Belsavel.CellBoard;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Expansion;
using Belsavel.Game;

namespace Belsavel.Expansion
{
	public class AppExpansionIdleStateMachineBehaviour : AppExpansionStateMachineBehaviour
	{
		public override void OnStateEnter (Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			ContextualCellBehaviour.AddContextualCellBehaviour<AppExpansionViewController>(AppExpansionBehaviour);
		}
		
		public override void OnStateExit (Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			ContextualCellBehaviour.RemoveContextualCellBehaviour<AppExpansionViewController>(AppExpansionBehaviour);
		}
	}
}
