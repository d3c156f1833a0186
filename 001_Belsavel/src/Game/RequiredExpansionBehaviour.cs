/*
 * Keeps a cell locked until the expansion its item requires has been added. It listens for added
 * expansions, and on the matching id it stops listening and refreshes the cell item. A tap shows
 * floating text with the locked-expansion message at the cell's position.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.CellBoard;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.InputHandling;

namespace Belsavel.Game
{
	[RequireComponent(typeof(TappableObject))]
	[RequireComponent(typeof(AppCell))]
	public class RequiredExpansionBehaviour : MonoBehaviour
	{
		private const string kFloatingTextPrefab = "FloatingText";
		
		private AppCell _cell;
		
		private void Awake ()
		{
			_cell = gameObject.GetRequiredComponent<AppCell> ();
			BoardExpansionFeatureModel.OnExpansionAdded += HandleOnExpansionAdded;
		}
		
		private void OnDestroy ()
		{
			BoardExpansionFeatureModel.OnExpansionAdded -= HandleOnExpansionAdded;
		}
		
		private void HandleOnExpansionAdded(int expansionId)
		{
			if (expansionId == _cell.AppItem.RequiredExpansionId) {
				// only need to listen to the event once
				// the state of the cell won't go back to locked once it's unlocked
				BoardExpansionFeatureModel.OnExpansionAdded -= HandleOnExpansionAdded;
				_cell.RefreshCellItem (true);
			}
		}
		
		private void ShowDialog ()
		{
			WorldSpaceFloatingTextViewController.Present (new WorldSpaceFloatingTextViewController (kFloatingTextPrefab, gameObject.transform.position, AppSharedStrings.ExpansionLockedPOI));
		}
		
		private void OnObjectTapEnded(TappableObject tappableObject)
		{
			ShowDialog ();
		}
	}
}
