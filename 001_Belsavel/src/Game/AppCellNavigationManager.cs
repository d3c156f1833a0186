/*
 * Steps through the cells in CellRegistry to find the next or previous cell with a given category
 * and optional subcategory, and selects it. GetNextCellId does the search for all three public
 * methods. It walks the registry in order, or a reversed copy for backwards. It remembers the
 * first match and the first match after the given cell. When looping is allowed it wraps to that
 * first match. A result of 0 means no cell was found.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.InputHandling;
using System;
using System.Collections.Generic;

namespace Belsavel.Game
{
    public class AppCellNavigationManager : Singleton<AppCellNavigationManager>
    {
        public bool HasNextCellWithCategory(ulong cellId, int category, int subcategory = -1, bool searchForIsBuilding = false)
        {
            // Looping is forced on here, so any match yields a nonzero id. Comparing with cellId
            // rules out the case where the wrap lands back on the current cell because it is the
            // only match.
            ulong nextCellId = GetNextCellId(cellId, category, subcategory, true, true, searchForIsBuilding);
            if (nextCellId != 0uL && nextCellId != cellId)
            {
                return true;
            }
            return false;
        }

        public void NavigateToNextCellWithCategory(ulong cellId, int category, int subcategory = -1, bool shouldLoop = true, bool searchForIsBuilding = false)
        {
            ulong nextCellId = GetNextCellId(cellId, category, subcategory, true, shouldLoop, searchForIsBuilding);
            // nextCellId is 0 when nothing matches, and the null check then skips selection.
            Cell cellWithCellId = Cell.GetCellWithCellId(nextCellId);
            if (cellWithCellId != null)
            {
                SelectionManager.Instance.SelectObject(cellWithCellId.gameObject);
            }
        }

        public void NavigateToPreviousCellWithCategory(ulong cellId, int category, int subcategory = -1, bool shouldLoop = true, bool searchForIsBuilding = false)
        {
            ulong nextCellId = GetNextCellId(cellId, category, subcategory, false, shouldLoop, searchForIsBuilding);
            Cell cellWithCellId = Cell.GetCellWithCellId(nextCellId);
            if (cellWithCellId != null)
            {
                SelectionManager.Instance.SelectObject(cellWithCellId.gameObject);
            }
        }

        public ulong GetNextCellId(ulong cellId, int category, int subcategory, bool forwards, bool shouldLoop, bool searchForIsBuilding = false)
        {
            IEnumerator<Cell> enumerator;
            if (forwards)
            {
                enumerator = CellRegistry.Instance.Cells.GetEnumerator();
            }
            else
            {
                // Going backwards reverses a copy, so the registry's own order is left as it is.
                List<Cell> list = new List<Cell>(CellRegistry.Instance.Cells);
                list.Reverse();
                enumerator = list.GetEnumerator();
            }
            ulong result = 0uL;
            bool flag = false;
            ulong result2 = 0uL;
            while (enumerator.MoveNext())
            {
                // Every registered cell must be an AppCell, or the cast throws
                // InvalidCastException.
                AppCell appCell = (AppCell)enumerator.Current;
                if (appCell.item.Category == category)
                {
                    // A subcategory of -1 accepts any subcategory.
                    if (subcategory == -1 || appCell.item.SubCategory == subcategory)
                    {
                        // Cells in build state are skipped unless searchForIsBuilding is true.
                        if (searchForIsBuilding || !appCell.IsInBuildState)
                        {
                            // The first match is kept as the wrap-around target.
                            if (result == 0uL)
                            {
                                result = appCell.CellId;
                            }
                            // flag is tested before the current cell sets it, so the answer is the
                            // match after the current cell and never the current cell itself. With
                            // matches A, B, C and cellId B, the result is C. With cellId C it
                            // wraps to A, or gives 0 without looping. If cellId is not a match at
                            // all, the result is A or 0.
                            if (flag)
                            {
                                result2 = appCell.CellId;
                                break;
                            }
                            if (appCell.CellId == cellId)
                            {
                                flag = true;
                            }
                        }
                    }
                }
            }
            if (result2 == 0uL && shouldLoop)
            {
                result2 = result;
            }
            return result2;
        }
    }
}
