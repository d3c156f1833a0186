/*
 * Keeps a cellId-to-Cell dictionary in step with the BoardManager events for single cells added or
 * removed and for the initial batch. The singleton is found in the scene or created on first use.
 */
using UnityEngine;
using Belsavel.Core;
using System.Collections.Generic;

namespace Belsavel.CellBoard
{
	public class CellRegistry : BoardFeature
	{
        private static CellRegistry _instance = null;
        private const string kSingletonName = "CellRegistry";
        /// <summary>
        /// If no CellRegistry is in the scene, one is created on a child of a "Singletons" object,
        /// which is itself created when missing.
        /// </summary>
        public static CellRegistry Instance
        {
            get
            {
				if (_instance == null)
				{
					_instance = FindObjectOfType(typeof(CellRegistry)) as CellRegistry;
					
					if (_instance == null)
					{
						GameObject go = GameObject.Find("Singletons");
						if (go == null) {
							go = new GameObject("Singletons");
						}
						var child = go.transform.AddChild(kSingletonName);
						_instance = (CellRegistry)child.AddComponent(typeof(CellRegistry));
					}
				}
				
				return _instance;
			}
		}

        [SerializeField]
        private Dictionary<ulong, Cell> _cells = new Dictionary<ulong, Cell>();

        public IEnumerable<Cell> Cells
        {
            get { return _cells.Values; }
        }

        public Cell GetCellById(ulong cellId)
        {
            return _cells.GetValueOrDefault(cellId);
        }

        protected override void HandleAwake()
        {
            BoardManager.OnCellAddedToBoard += CellAdded;
            BoardManager.OnCellRemovedFromBoard += CellRemoved;
            BoardManager.OnInitialCellsAddedToBoard += InitialCellsAdded;

            // Replaced in HandleAwake, so the registry starts empty.
            _cells = new Dictionary<ulong, Cell>();
        }

        protected override void HandleOnDestroy()
        {
            BoardManager.OnCellAddedToBoard -= CellAdded;
            BoardManager.OnCellRemovedFromBoard -= CellRemoved;
            // Unsubscribing comes before the dictionary is cleared and nulled, so no event handler
            // ever runs against a null dictionary.
            BoardManager.OnInitialCellsAddedToBoard -= InitialCellsAdded;

            _cells.Clear();
            _cells = null;
        }

        private void CellAdded(Cell cell)
        {
            // The indexer overwrites, so a repeated cell id keeps the latest Cell.
            _cells[cell.CellId] = cell;
        }
        
        private void CellRemoved(Cell cell)
        {
            // Removing an id that is not present does nothing.
            _cells.Remove(cell.CellId);
        }

        private void InitialCellsAdded(List<Cell> cellsAdded)
        {
            // The initial batch replaces the registry's whole contents.
            _cells.Clear();
            foreach(Cell cell in cellsAdded)
            {
                _cells[cell.CellId] = cell;
            }
        }

        /// <summary>
        /// Nothing to reload, because the BoardManager events keep the dictionary current.
        /// </summary>
        protected override void ReloadData() {}
    }
}
