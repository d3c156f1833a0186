/*
 * Colors the slots under every non-road building while RoadEditMode is active: green if the
 * building is road-connected, gray if not. Entering the mode tints all valid non-road cells and
 * subscribes to CellConnectivityChanged, so a single cell is recolored when its connection
 * changes. Leaving the mode unsubscribes and untints every recorded slot. SetGrid must be called
 * before use, because it makes all of the event subscriptions.
 */
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.GameModes;
using Belsavel.Items;
using UnityEngine;

namespace Belsavel.Game
{
    public class HighlightGridOnRoadEdit : MonoBehaviour
    {
        private BoardGrid _grid;
        /// <summary>
        /// Every slot tinted during the current road edit session, so that leaving the mode can
        /// untint them.
        /// </summary>
        private HashSet<GridSlot> _highlightedSlots = new HashSet<GridSlot>();

        [SerializeField] private Color _highlightColorForConnectedBuildings = Color.green;
        [SerializeField] private Color _highlightColorForDisconnectedBuildings = Color.gray;

        /// <summary>
        /// Detaching first stops repeated SetGrid calls from adding duplicate handlers. The null
        /// check in DetachEvents covers the first call, when there is no grid yet.
        /// </summary>
        public void SetGrid(BoardGrid grid)
        {
            DetachEvents();
            _grid = grid;
            AttachEvents();
        }

        private void OnDestroy()
        {
            DetachEvents();
        }

        private void AttachEvents()
        {
            GameMode.DidEnterGameModeEvent += HandleDidEnterGameMode;
            GameMode.DidLeaveGameModeEvent += HandleDidLeaveGameMode;
            _grid.OnWillDestroyGrid += HandleOnWillDestroyGrid;
        }

        private void DetachEvents()
        {
            GameMode.DidEnterGameModeEvent -= HandleDidEnterGameMode;
            GameMode.DidLeaveGameModeEvent -= HandleDidLeaveGameMode;
            if (_grid != null)
            {
                _grid.OnWillDestroyGrid -= HandleOnWillDestroyGrid;
            }
        }

        private void HandleDidEnterGameMode(System.Type modeType)
        {
            // This is an exact type match, so a subclass of RoadEditMode does not trigger
            // highlighting.
            if (modeType == typeof(RoadEditMode))
            {
                AppCell.CellConnectivityChanged += HandleCellConnectivityChanged;
                IEnumerator<Cell> enumerator = CellRegistry.Instance.Cells.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    AppCell cell = (AppCell)enumerator.Current;

                    IAppItem item = ItemFactory.LoadById<IAppItem>(cell.ItemId);

                    // Invalid items and roads are skipped before the per-cell check, which also
                    // rejects roads.
                    if (!item.IsValid()) { continue; }

                    if (item.IsRoad) { continue; }

                    HighlightGridSlotForConnectivity(cell);
                }
            }
        }

        private void HandleDidLeaveGameMode(System.Type modeType)
        {
            if (modeType == typeof(RoadEditMode))
            {
                AppCell.CellConnectivityChanged -= HandleCellConnectivityChanged;
                UnhighlightAll();
            }
        }

        private void HandleCellConnectivityChanged(AppCell cell)
        {
            // Recolors the cell's slots in place. The slots are already in the set, so Add has no
            // effect and only the color changes.
            HighlightGridSlotForConnectivity(cell);
        }

        protected void HandleOnWillDestroyGrid()
        {
            // The slots belong to the dying grid, so they are dropped without being untinted.
            _highlightedSlots.Clear();
        }

        private void UnhighlightAll()
        {
            HashSet<GridSlot>.Enumerator enumerator = _highlightedSlots.GetEnumerator();
            while (enumerator.MoveNext())
            {
                GridSlot slot = enumerator.Current;
                slot.UnhighlightSlot();
            }
            _highlightedSlots.Clear();
        }

        private void HighlightGridSlotForConnectivity(AppCell cell)
        {
            // Connectivity events arrive outside the enter-mode loop, so null cells and roads are
            // filtered here as well.
            if (cell == null || cell.IsRoad)
            {
                return;
            }

            List<IGridSlot> slots = _grid.GetSlotsOccupiedByObject(cell);
            Color color = _highlightColorForConnectedBuildings;
            // For example, a building that loses its road connection turns from green to gray on
            // its next connectivity event.
            if (!cell.IsRoadConnected)
            {
                color = _highlightColorForDisconnectedBuildings;
            }

            for (int i = 0; i < slots.Count; i++)
            {
                _highlightedSlots.Add(slots[i] as GridSlot);
                (slots[i] as GridSlot).HighlightSlot(color);
            }
        }
    }
}
