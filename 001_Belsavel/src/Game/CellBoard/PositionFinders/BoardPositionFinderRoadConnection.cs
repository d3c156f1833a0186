/*
 * Suggests where to place a new item of a given size so that it sits next to a road connected to
 * the network, as near as possible to where the main camera looks. Road cells (category 11) are
 * sorted by distance from that point. For each connected road, candidate origins are slid along
 * the side of each free adjacent position. The grid keeps only candidates whose full footprint is
 * valid. The nearest road that yields any candidate wins, and its closest candidate is returned.
 * Otherwise it falls back to the nearest free position, or to null when forceConnectivity is set.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.CellBoard;

namespace Belsavel.Game.PositionFinders
{
    public class BoardPositionFinderRoadConnection : IBoardPositionFinder
    {
        public TransformData? GetRecommendedPointForNewItem(Cell cell, BoardManager boardManager)
        {
            // Placing an existing cell never forces road connectivity.
            return GetRecommendedPointForNewItem(cell.Size, cell.Rotation, boardManager, false); 
        }

        public TransformData? GetRecommendedPointForNewItem(IntVector2 size, Quaternion rotation, BoardManager boardManager, bool forceConnectivity = false)
        {
            Vector3 startPoint = BoardManager.Instance.GetBoardLookatPosition(Camera.main);
            var roadCells = new List<Cell>(Cell.GetCellsWithCategory(11));
            SortRoadCellsFromPosition(ref roadCells, startPoint);
            for (int i = 0; i < roadCells.Count; i++)
            {
                var roadCell = (AppCell)roadCells[i];
                if (!roadCell.IsRoadConnected)
                {
                    continue;
                }
                var testCases = new List<GridTestCase>();
                foreach (Vector3 roadCellFreePosition in boardManager.GetFreePositionsAdjacentToCell(roadCell))
                {
                    IntVector2 boardIndex = BoardManager.Instance.GetBoardPoint(roadCellFreePosition);
                    IntVector2 point = IntVector2.Zero;
                    // Each offset count is the size minus one. A width of 3 tests x offsets of 0,
                    // -1 and -2 from the free slot.
                    int widthTestCaseAttempts = size.x - 1;
                    int heightTestCaseAttempts = size.y - 1;

                    // The side is found by comparing the free slot's index with the road's grid
                    // position. Tests run in the order top, bottom, right, left, so a slot off on
                    // both axes takes the first that holds.
                    bool isTop = boardIndex.y < roadCell.GridPosition.y;
                    bool isBottom = boardIndex.y > roadCell.GridPosition.y;
                    bool isLeft = boardIndex.x < roadCell.GridPosition.x;
                    bool isRight = boardIndex.x > roadCell.GridPosition.x;
                    if (isTop)
                    {
                        // Moves the origin back by height minus one. A free slot at y=10 with
                        // height 2 gives y=9, and x then slides from the slot's x down by up to
                        // width minus one.
                        point = IntVector2.Of(boardIndex.x, boardIndex.y - heightTestCaseAttempts);
                        while (point.x >= boardIndex.x - widthTestCaseAttempts)
                        {
                            AddTestCaseIfValid(ref testCases, point, 0, size, true);
                            point -= IntVector2.Of(1, 0);
                        }
                    }
                    else if (isBottom)
                    {
                        point = IntVector2.Of(boardIndex.x, boardIndex.y);
                        while (point.x >= boardIndex.x - widthTestCaseAttempts)
                        {
                            AddTestCaseIfValid(ref testCases, point, 0, size, true);
                            point -= IntVector2.Of(1, 0);
                        }
                    }
                    else if (isRight)
                    {
                        point = IntVector2.Of(boardIndex.x, boardIndex.y);
                        while (point.y >= boardIndex.y - heightTestCaseAttempts)
                        {
                            AddTestCaseIfValid(ref testCases, point, 0, size, true);
                            point -= IntVector2.Of(0, 1);
                        }
                    }
                    else if (isLeft)
                    {
                        // Moves the origin back by width minus one in x, then slides y down by up
                        // to height minus one.
                        point = IntVector2.Of(boardIndex.x - widthTestCaseAttempts, boardIndex.y);
                        while (point.y >= boardIndex.y - heightTestCaseAttempts)
                        {
                            AddTestCaseIfValid(ref testCases, point, 0, size, true);
                            point -= IntVector2.Of(0, 1);
                        }
                    }
                }
                // Stops at the first, and therefore nearest, road with any valid candidate.
                // Farther roads are never tried.
                if (testCases.Count > 0)
                {
                    SortTestCasesFromPosition(ref testCases, startPoint);
                    GridObject gridObject = testCases.GetFirst().gridObject;
                    // Grid x and y map to world x and z, with world y at 0.
                    return new TransformData(new Vector3(gridObject.GridPosition.x, 0, gridObject.GridPosition.y), rotation);
                }
            }
            // With forceConnectivity set, no road-adjacent spot gives null instead of the fallback
            // position.
            if (forceConnectivity)
            {
                return null;
            }

            Vector3? nearestFreePos = boardManager.GetNearestFreePositionFromPoint(startPoint);
            return Belsavel.Core.TransformData.MakeNullable(nearestFreePos);
        }

        private void AddTestCaseIfValid(ref List<GridTestCase> testCases, IntVector2 position, int rotation, IntVector2 size, bool isPreferredRotation)
        {
            // The origin slot must exist, be empty and be valid before the whole footprint is
            // checked with IsObjectPlacementValid.
            IGrid grid = BoardManager.Instance.Grid;
            IGridSlot slot = grid.GetSlotAtPosition(position);
            if (slot != null)
            {
                if (!slot.ContainsObject && slot.IsValid)
                {
                    // A rotation of 360 or more is reset to 0.
                    if (rotation >= 360)
                    {
                        rotation = 0;
                    }
                    GridTestCase tc = new GridTestCase();
                    tc.gridObject = new GridObject(position, rotation, size);
                    tc.isPreferredRotation = isPreferredRotation;
                    if (grid.IsObjectPlacementValid(tc.gridObject))
                    {
                        testCases.Add(tc);
                    }
                }
            }
        }           
        
        private void SortTestCasesFromPosition(ref List<GridTestCase> testCases, Vector3 position)
        {
            testCases.Sort(delegate(GridTestCase x, GridTestCase y) {
                // Comparing y to x puts preferred candidates first. Ties are then ordered by
                // squared distance from the look point.
                int preferredComparison = y.isPreferredRotation.CompareTo(x.isPreferredRotation);
                if (preferredComparison != 0)
                {
                    return preferredComparison;
                }
                Vector3 xvector3 = new Vector3(x.gridObject.GridPosition.x, 0, x.gridObject.GridPosition.y);
                Vector3 yvector3 = new Vector3(y.gridObject.GridPosition.x, 0, y.gridObject.GridPosition.y);
                return Vector3.SqrMagnitude(xvector3 - position).CompareTo(Vector3.SqrMagnitude(yvector3 - position));
            });
        }

        private void SortRoadCellsFromPosition(ref List<Cell> roadCells, Vector3 position)
        {
            roadCells.Sort(delegate(Cell x, Cell y) {
                // Squared distance orders the roads the same way real distance would.
                return Vector3.SqrMagnitude(x.Position - position).CompareTo(Vector3.SqrMagnitude(y.Position - position));
            });
        }

        private int GetRotationFromPositionToCell(Vector3 position, Cell cell)
        {
            // Rounds the yaw toward the cell to the nearest multiple of 90. For example, 100
            // degrees becomes 90.
            var lookRotation = Quaternion.LookRotation(cell.transform.position - position);
            float y = lookRotation.eulerAngles.y;
            y = Mathf.Round(y / 90f) * 90f;
            return Mathf.RoundToInt(y);
        }

        /// <summary>
        /// Holds one candidate placement and whether it uses the preferred rotation.
        /// </summary>
        private class GridTestCase
        {
            public GridObject gridObject;
            public bool isPreferredRotation;
        }
    }
}
