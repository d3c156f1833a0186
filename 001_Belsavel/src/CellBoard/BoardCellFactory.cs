/*
 * Wraps a BoardManager so callers can create cells, or switch to ground editing, through a shared
 * Instance that they assign themselves.
 */
using System;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Items;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// Board cell factory. Facilitates the creation of BoardCells from Cell Prefabs.
	/// </summary>
	public class BoardCellFactory
	{
		private BoardManager _boardManager;
		
	    public BoardCellFactory(BoardManager bm)
		{
			_boardManager = bm;
		}
	
		public static BoardCellFactory Instance { get; set; }
		
		public void CreateCell(int itemId, int flags, Action<Cell> creationCallback)
		{
			_boardManager.CreateCell(itemId, flags, creationCallback);
		}
		
		/// <summary>
		/// The callback runs synchronously, and only when BoardManager returns a cell.
		/// </summary>
		public void CreateCellAtPosition(int itemId, int flags, Vector3 position, Action<Cell> creationCallback)
		{
			Cell cell = _boardManager.CreateCell(itemId, flags, position, default(Quaternion));
			if (cell != null)
			{
				creationCallback(cell);
			}
		}
		
		public void CreateOffBoardCell(int itemId, int flags, Action<Cell> creationCallback)
		{
			// The new cell is parented to the board manager's transform, keeping its world
			// position, before the caller's callback runs.
			Action<Cell> onBoardCallback = (Cell cell) =>
			{
				cell.transform.SetParent(_boardManager.transform, true);
				creationCallback(cell);
			};
			
			CreateCell(itemId, flags, onBoardCallback);
		}
		
		public void EnterGroundEditModeWithId(int itemId)
		{
			_boardManager.EnterGroundEditMode(itemId);
		}
    }
}
