/*
 * While the animator is in this state, selecting the craft cell harvests it. The handler is
 * attached only between state enter and exit, and is also removed on destroy. Subclasses may
 * override what selection does.
 */
using UnityEngine;

namespace Belsavel.Crafting
{
	public class CraftReadyToHarvestState : CraftStateMachineBehaviour
	{
		private void OnDestroy()
		{
			CraftCellBehaviour.OnSelected -= OnCraftCellSelected;
		}

		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			CraftCellBehaviour.OnSelected += OnCraftCellSelected;
		}

		public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			CraftCellBehaviour.OnSelected -= OnCraftCellSelected;
		}

		protected virtual void OnCraftCellSelected()
		{
			CraftCellBehaviour.HarvestCraft();
		}
	}
}
