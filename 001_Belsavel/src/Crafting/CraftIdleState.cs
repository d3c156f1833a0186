/*
 * Animator state for a craft cell that is idle; its enter and exit overrides are present but do
 * nothing.
 */
using Belsavel.CellBoard;
using UnityEngine;
using Animator = UnityEngine.Animator;

namespace Belsavel.Crafting
{
	public class CraftIdleState : CraftStateMachineBehaviour
	{
		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{

		}

		public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{

		}
	}
}
