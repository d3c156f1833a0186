/*
 * A tap shows floating text at this object's position. The text uses the FloatingText prefab and
 * the localized "REPAIR_ORDER_SET_COMING_SOON" string from AppStrings.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.UI;
using Belsavel.CellBoard;

namespace Belsavel.Game
{
	public class BridgeComingSoonCellBehaviour : MonoBehaviour
	{
		private const string kFloatingTextPrefab = "FloatingText";

		private void OnObjectTapEnded(Belsavel.InputHandling.TappableObject tappableObject)
		{			
			var viewController = new WorldSpaceFloatingTextViewController(kFloatingTextPrefab, gameObject.transform.position, GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("REPAIR_ORDER_SET_COMING_SOON"));
			WorldSpaceFloatingTextViewController.Present(viewController);
		}
	}
}
