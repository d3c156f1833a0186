/*
 * Tints grid slots gray while a container edit mode is active. Entering any subclass of
 * ContainerEditMode subscribes to ContainerModeChanged. On each change, the previous highlights
 * are cleared, and the slots of every registered cell not already held by the chosen container
 * kind are tinted. Leaving the mode unsubscribes and untints every recorded slot.
 * _highlightedSlots remembers each tinted slot so it can be undone; when the grid is about to be
 * destroyed, the set is emptied without untinting.
 */
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.GameModes;
using Belsavel.InputHandling;
using Belsavel.Items;
using UnityEngine;

namespace Belsavel.Game
{
    public class HighlightGridOnContainerEdit : MonoBehaviour
    {
        /// <summary>
        /// Every slot tinted since the last clear. Being a HashSet, it holds each slot once even if
        /// it is added again.
        /// </summary>
        private HashSet<GridSlot> _highlightedSlots;
        /// <summary>
        /// A default grid gives Awake's subscription and SetGrid's unsubscribe an object to act on
        /// before SetGrid is called.
        /// </summary>
        private BoardGrid _grid = new BoardGrid();

        [SerializeField] private Color _highlightColorForUncontainableBuildings = Color.gray;

        public void SetGrid(BoardGrid grid)
        {
            // Moves the destroy handler from the old grid to the new one, so only the current grid
            // can clear the set.
            _grid.OnWillDestroyGrid -= HandleOnWillDestroyGrid;
            _grid = grid;
            _grid.OnWillDestroyGrid += HandleOnWillDestroyGrid;
        }

        private void Awake()
        {
            _highlightedSlots = new HashSet<GridSlot>();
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
            _grid.OnWillDestroyGrid -= HandleOnWillDestroyGrid;
        }

        private void HandleDidEnterGameMode(System.Type modeType)
        {
            // IsSubclassOf is false for ContainerEditMode itself, so only derived modes trigger
            // highlighting.
            if (modeType.IsSubclassOf(typeof(ContainerEditMode)))
            {
                ContainerEditMode.ContainerModeChanged += HighlightAllGridSlotsForContainerMode;
            }
        }

        private void HandleDidLeaveGameMode(System.Type modeType)
        {
            if (modeType.IsSubclassOf(typeof(ContainerEditMode)))
            {
                ContainerEditMode.ContainerModeChanged -= HighlightAllGridSlotsForContainerMode;
                UnhighlightAll();
            }
        }

        protected void HandleOnWillDestroyGrid()
        {
            // The slots belong to the grid being destroyed, so they are forgotten without being
            // untinted.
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

        private void HighlightCell(AppCell cell)
        {
            List<IGridSlot> slots = _grid.GetSlotsOccupiedByObject(cell);
            for (int i = 0; i < slots.Count; i++)
            {
                _highlightedSlots.Add(slots[i] as GridSlot);
                (slots[i] as GridSlot).HighlightSlot(_highlightColorForUncontainableBuildings);
            }
        }

        private bool ShouldHighlightGridSlot(AppCell cell, ContainerEditMode.ContainerMode containerMode)
        {
            IAppItem item = ItemFactory.LoadById<IAppItem>(cell.ItemId);

            if (!item.IsValid()) { return false; }

            if (item.IsRoad) { return false; }

            // A house counts as contained once it has left its build state. Any cell whose info
            // reports IsMastered counts as contained in a business.
            bool isCellContainedInHouse = item.IsHouse && !cell.IsInBuildState;
            bool isCellContaingedInBusiness = cell.AppCellInfo.IsMastered();
            bool isSelected = SelectionManager.Instance.IsSelected(cell.gameObject);
            // The selected cell is never highlighted, whatever the mode.
            if (isSelected) { return false; }

            // In House mode, a built house is left alone and any other non-road cell is tinted. In
            // Combined mode, a cell is tinted only if it is in neither kind of container.
            if (containerMode == ContainerEditMode.ContainerMode.House)
            {
                return !isCellContainedInHouse;
            }

            if (containerMode == ContainerEditMode.ContainerMode.Business)
            {
                return !isCellContaingedInBusiness;
            }

            if (containerMode == ContainerEditMode.ContainerMode.Combined)
            {
                return !(isCellContaingedInBusiness || isCellContainedInHouse);
            }

            // Any other container mode highlights nothing.
            return false;
        }

        private void HighlightAllGridSlotsForContainerMode(ContainerEditMode.ContainerMode containerMode)
        {
            // Clears the previous mode's tint so the highlights don't build up across mode
            // changes.
            UnhighlightAll();

            IEnumerator<Cell> enumerator = CellRegistry.Instance.Cells.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // The cast assumes every registered cell is an AppCell.
                AppCell cell = (AppCell)enumerator.Current;
                if (ShouldHighlightGridSlot(cell, containerMode))
                {
                    HighlightCell(cell);
                }
            }
        }
    }
}
