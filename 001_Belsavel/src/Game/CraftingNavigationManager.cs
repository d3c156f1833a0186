/*
 * Keeps a stack of suspended selections and steps through crafting departments across cells.
 * SuspendDialog pushes an object and deselects, and ResumeDialog pops it and reselects it.
 * _isSelecting is true only during those two calls, which makes IsActive false; at other times any
 * deselection reaching OnManagedDeselection empties the stack. Navigation walks the CellRegistry
 * cells, keeping industry cells not in build state, and each cell item's entities, keeping those
 * with a positive globalCraftQueueId. It picks the next or previous one, wrapping around, and runs
 * a go-to action.
 */
using Belsavel.CellBoard;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.InputHandling;
using Belsavel.Core;
using System.Collections.Generic;
using UnityEngine;
using EntityListContextual = Belsavel.Game.AppEntityList;
using EntityDictionaryMessageContextual = Belsavel.Items.EntityDictionaryMessage;
using Belsavel.Items;

namespace Belsavel.Game
{
    public class CraftingNavigationManager : Singleton<CraftingNavigationManager>, ISelectionSubscriber
    {
        /// <summary>
        /// The last element is the most recently suspended object; entries may by now refer to
        /// destroyed objects.
        /// </summary>
        private List<GameObject> _actionStack;

        /// <summary>
        /// True only during SuspendDialog and ResumeDialog.
        /// </summary>
        private bool _isSelecting = false;

        #region Unity Lifecycle
        void Awake()
        {
            _actionStack = new List<GameObject>();
            SelectionManager.Instance.AddSubscriber(this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            SelectionManager.Instance.RemoveSubscriber(this);
        }
        #endregion

        #region Public API

        /// <summary>
        /// Reselects the most recently suspended object, if any.
        /// </summary>
        public void ResumeDialog()
        {
            if (IsPending() == false)
            {
                return;
            }

            // get the dialog
            GameObject selectableObject = _actionStack[_actionStack.Count - 1];
            _actionStack.RemoveAt(_actionStack.Count - 1);
            // A destroyed object compares equal to null here. It is taken off the stack all the
            // same, so the next resume reaches the one below it.
            if (selectableObject == null)
            {
                return;
            }

            // The flag is raised around the reselect so the manager reports itself inactive while
            // the selection changes.
            _isSelecting = true;
            SelectionManager.Instance.SelectObject(selectableObject);
            _isSelecting = false;
        }

        /// <summary>This method will close any dialogs, and reopen them after the building dialog closes.</summary>
        /// <param name="selectableObject">the GameObject for the Selectable being suspended.</param>
        public void SuspendDialog(GameObject selectableObject)
        {
            // The flag is raised before the push and the deselect, so the stack just extended is
            // not cleared by this manager's own deselection callback.
            _isSelecting = true;
            _actionStack.Add(selectableObject);
            SelectionManager.Instance.Deselect();
            _isSelecting = false;
        }

        /// <returns>True if currently suspended mode, false otherwise.</returns>
        public bool IsPending()
        {
            return _actionStack.Count > 0;
        }

        public void ClearStack()
        {
            _actionStack.Clear();
        }
        #endregion

        #region ISelectionSubscriber
        public void OnManagedSelection()
        {
        }

        public void OnManagedDeselection()
        {
            // Any deselection delivered while active discards every suspended object.
            ClearStack();
        }

        public bool IsActive()
        {
            return !_isSelecting;
        }
        #endregion



        /// <summary>
        /// Both lookups wrap around. With one crafting entity in the only industry cell, each
        /// returns its own input, so the result is false.
        /// </summary>
        public bool HasNextCraftBuilding(ulong cellId, int entityId)
        {
            var nextEntityId = GetNextCraftingEntityId(cellId, entityId, true, true);
            if (nextEntityId != entityId)
            {
                return true;
            }
            var nextCellId = GetNextIndustryCellId(cellId, true, true);
            if (nextCellId != cellId)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The same cell is searched first without wrapping. Example: entities A and C have queues
        /// and B has none; from A the result is C, and from C it is 0. On 0, the first crafting
        /// entity of the next industry cell is used, passing 0 as the entity id, which may wrap
        /// back to this same cell.
        /// </summary>
        public void NavigateToNextCraftingDepartment(ulong cellId, int entityId)
        {
            var nextEntityId = GetNextCraftingEntityId(cellId, entityId, true, false);
            if (nextEntityId > 0)
            {
                // Try to find the next entity in the same cell
                var gotoAction = new GameActionGoToEntity<DepartmentEntityBehaviour>(cellId, nextEntityId);
                gotoAction.Execute();
            }
            else
            {
                // If fail then try to find the next entity from the next cell
                var nextCellId = GetNextIndustryCellId(cellId, true, true);
                nextEntityId = GetNextCraftingEntityId(nextCellId, 0, true, true);
                var gotoAction = new GameActionGoToEntity<DepartmentEntityBehaviour>(nextCellId, nextEntityId);
                gotoAction.Execute();
            }
        }

        /// <summary>
        /// Mirrors the forward search in reverse order. Passing 0 backwards yields the last
        /// crafting entity of the previous industry cell.
        /// </summary>
        public void NavigateToPreviousCraftingDepartment(ulong cellId, int entityId)
        {
            var nextEntityId = GetNextCraftingEntityId(cellId, entityId, false, false);
            if (nextEntityId > 0)
            {
                // Try to find the previous entity in the same cell
                var gotoAction = new GameActionGoToEntity<DepartmentEntityBehaviour>(cellId, nextEntityId);
                gotoAction.Execute();
            }
            else
            {
                // If fail then try to find the last entity from the previous cell
                var nextCellId = GetNextIndustryCellId(cellId, false, true);
                nextEntityId = GetNextCraftingEntityId(nextCellId, 0, false, true);
                var gotoAction = new GameActionGoToEntity<DepartmentEntityBehaviour>(nextCellId, nextEntityId);
                gotoAction.Execute();
            }
        }

        /// <summary>
        /// Backward order copies the registry into a list and reverses it. The result is the
        /// industry cell after cellId in that order. If cellId is last or is not among the kept
        /// cells, the result is the first kept cell when shouldLoop is set, else 0. It is also 0
        /// when there are no industry cells, so a real cell id of 0 would be read as not found.
        /// </summary>
        public ulong GetNextIndustryCellId(ulong cellId, bool forwards, bool shouldLoop)
        {
            IEnumerator<Cell> cellIterator;
            if (forwards)
            {
                cellIterator = CellRegistry.Instance.Cells.GetEnumerator();
            }
            else
            {
                var list = new List<Cell>(CellRegistry.Instance.Cells);
                list.Reverse();
                cellIterator = list.GetEnumerator();
            }
            ulong firstCraftCellId = 0;
            bool foundNextCraftCell = false;
            ulong nextCraftCellId = 0;
            while (cellIterator.MoveNext())
            {
                // The explicit cast throws if a registered cell is not an AppCell.
                var cell = (AppCell)cellIterator.Current;
                var item = ItemFactory.LoadById<Belsavel.Game.Items.IAppItem>(cell.ItemId);
                // Skipped cells are never returned, so a current cell in build state never matches
                // and the search falls back to the first industry cell.
                if (item.IsIndustry == false || cell.IsInBuildState)
                {
                    continue;
                }

                if (firstCraftCellId == 0)
                {
                    firstCraftCellId = cell.CellId;
                }

                if (foundNextCraftCell)
                {
                    nextCraftCellId = cell.CellId;
                    break;
                }

                if (cell.CellId == cellId)
                {
                    foundNextCraftCell = true;
                }
            }

            if (nextCraftCellId == 0)
            {
                if (shouldLoop) nextCraftCellId = firstCraftCellId;
            }
            return nextCraftCellId;
        }

        /// <summary>
        /// Uses the same pattern as GetNextIndustryCellId over the cell item's entities, walked in
        /// reverse index order when going backwards. An unknown cell gives 0. An entityId of 0 sets
        /// foundNextCraftingEntity from the start, so the first crafting entity in the chosen
        /// direction is returned.
        /// </summary>
        private int GetNextCraftingEntityId(ulong cellId, int entityId, bool forwards, bool shouldLoop)
        {
            Cell cell = CellRegistry.Instance.GetCellById(cellId);
            if (cell == null)
            {
                return 0;
            }
            int itemId = cell.ItemId;

            var item = ItemFactory.LoadById<ICellBoardItem>(itemId);
            var entities = item.Entities;
            int nextCraftingEntityId = 0;
            int firstCraftingEntityId = 0;
            bool foundNextCraftingEntity = entityId == 0;
            for (int i = 0; i < entities.Length; i++)
            {
                int cellIndex;
                if (forwards)
                {
                    cellIndex = i;
                }
                else
                {
                    cellIndex = entities.Length - 1 - i;
                }
                var entity = entities[cellIndex];
                var entityData = GameContextModel<EntityDictionaryMessageContextual, EntityListContextual>.Instance.LoadById(entity.entityId);
                // Entities without a positive global craft queue id are not crafting departments
                // for navigation and are skipped entirely.
                if (entityData.globalCraftQueueId <= 0)
                {
                    continue;
                }

                if (firstCraftingEntityId == 0)
                {
                    firstCraftingEntityId = entity.entityId;
                }

                if (foundNextCraftingEntity)
                {
                    nextCraftingEntityId = entity.entityId;
                    break;
                }

                if (entity.entityId == entityId)
                {
                    foundNextCraftingEntity = true;
                }
            }

            if (nextCraftingEntityId == 0)
            {
                if (shouldLoop) nextCraftingEntityId = firstCraftingEntityId;
            }
            return nextCraftingEntityId;
        }
    }
}
