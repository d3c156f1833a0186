/*
 * Animator state that, on every update while a craft is running, sets CraftMaturityReached once
 * the bound cell reports no time remaining.
 */
using UnityEngine;

namespace Belsavel.Crafting
{
	public class CraftCraftingState : CraftStateMachineBehaviour
	{
		public override void OnStateUpdate(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			if (CraftCellBehaviour.CraftTimeRemaining <= 0)
			{
				animator.SetBool("CraftMaturityReached", true);
			}
		}
	}
}
