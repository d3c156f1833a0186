/*
 * The preview state attaches a new preview display to the sign's object on entry and shows the
 * expansion block. On exit it hides the block and removes the display, so each entry and exit pair
 * leaves no display behind.
 */
using UnityEngine;

namespace Belsavel.Game
{
	public class AppExpansionPreviewStateMachineBehaviour : Expansion.AppExpansionStateMachineBehaviour
	{
		public override void OnStateEnter (Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			AppExpansionPreviewDisplay appExpansionPreviewDisplay = AppExpansionBehaviour.gameObject.AddComponent<AppExpansionPreviewDisplay>();
			appExpansionPreviewDisplay.ShowExpansionBlock(AppExpansionBehaviour.AppExpansionModel);
		}

		public override void OnStateExit (Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			AppExpansionPreviewDisplay appExpansionPreviewDisplay = AppExpansionBehaviour.gameObject.GetComponent<AppExpansionPreviewDisplay>();
			if(appExpansionPreviewDisplay) {
				appExpansionPreviewDisplay.HideExpansionBlock();
				Destroy(appExpansionPreviewDisplay);
			}
		}
	}
}
