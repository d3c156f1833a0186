/*
 * Handles a tap on a shop item by creating a board cell for that item in edit and store state.
 * Once the cell exists, it enables the editable-item edit mode for the cell's listeners and
 * centres the camera on it. Nothing happens when no cell factory instance exists.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.GameModes;
using Belsavel.Actions;

namespace Belsavel.Game
{
	public class ShopInputDelegate : IShopInputDelegate
	{
		public void OnItemTapped(int itemId)
		{
			if(BoardCellFactory.Instance == null)
				return;
			
			BoardCellFactory.Instance.CreateCell(itemId, CellState.EditMode | CellState.Store, (cell) => 
			{
				Singleton<GameModeManager>.Instance.EnableGameMode<EditableItemEditMode>(cell.GetComponents<IGameModeListener<EditableItemEditMode>>());	
				
				// bring camera focus back to the placed item
				GameActionCenterCameraOnTransform centerCameraOnTransform = new GameActionCenterCameraOnTransform(cell.transform, UnityEngine.Vector3.zero);
				centerCameraOnTransform.Execute();
			});
		}

	}
}
