using System;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Core;

namespace Belsavel.Game
{
    /// <summary>
    /// Works out which cells reach the road network after every change to the board, and when a
    /// building is finished, since only finished buildings need a road. Roads are
    /// connected when a run of roads leads from them to the train station's road; a building that
    /// needs a road is connected when a connected road lies beside it. Each road also takes the
    /// piece that joins it to the roads around it. Goes in the game scene beside the board
    /// manager.
    /// </summary>
    public class RoadConnectivity : BoardFeature
    {
        /// <summary>
        /// Raised after every check, once all cells hold their new state.
        /// </summary>
        public static event Action RoadConnectivityCheckFinishedEvent = delegate {};

        protected override void HandleAwake()
        {
            BoardManager.OnInitialCellsAddedToBoard += HandleOnInitialCellsAddedToBoard;
            BoardManager.OnCellAddedToBoard += HandleOnCellChanged;
            BoardManager.OnCellRemovedFromBoard += HandleOnCellChanged;
            BoardManager.OnCellTransformDidChange += HandleOnCellTransformDidChange;
            Cell.CellBuildingFinalized += HandleOnCellChanged;
        }

        protected override void HandleOnDestroy()
        {
            BoardManager.OnInitialCellsAddedToBoard -= HandleOnInitialCellsAddedToBoard;
            BoardManager.OnCellAddedToBoard -= HandleOnCellChanged;
            BoardManager.OnCellRemovedFromBoard -= HandleOnCellChanged;
            BoardManager.OnCellTransformDidChange -= HandleOnCellTransformDidChange;
            Cell.CellBuildingFinalized -= HandleOnCellChanged;
        }

        protected override void ReloadData()
        {
        }

        private void HandleOnInitialCellsAddedToBoard(List<Cell> cells)
        {
            CheckConnectivity();
        }

        private void HandleOnCellChanged(Cell cell)
        {
            CheckConnectivity();
        }

        private void HandleOnCellTransformDidChange(Cell cell, TransformData fromTransform, TransformData toTransform)
        {
            CheckConnectivity();
        }

        private void CheckConnectivity()
        {
            var roads = new Dictionary<IntVector2, AppCell>();
            var buildings = new List<AppCell>();
            foreach (Cell cell in CellRegistry.Instance.Cells)
            {
                AppCell appCell = cell as AppCell;
                if (appCell == null)
                {
                    continue;
                }
                if (appCell.IsRoad)
                {
                    roads[appCell.GridPosition] = appCell;
                }
                else if (appCell.NeedsRoadConnection)
                {
                    buildings.Add(appCell);
                }
            }

            foreach (AppCell road in roads.Values)
            {
                road.RefreshRoadDisplay();
            }

            HashSet<AppCell> connectedRoads = RoadsReachedFrom(TrainStationRoadTile(), roads);
            foreach (AppCell road in roads.Values)
            {
                road.SetRoadConnectivity(connectedRoads.Contains(road));
            }

            foreach (AppCell building in buildings)
            {
                bool connected = false;
                foreach (Cell adjacentCell in building.GetAdjacentCells())
                {
                    if (connectedRoads.Contains(adjacentCell as AppCell))
                    {
                        connected = true;
                        break;
                    }
                }
                building.SetRoadConnectivity(connected);
            }

            RoadConnectivityCheckFinishedEvent();
        }

        private static IntVector2 TrainStationRoadTile()
        {
            Vector3 position = GameContextModel<AppConstantsMessage, AppConstants>.Instance.TrainStationRoadPosition;
            return IntVector2.Of(Mathf.FloorToInt(position.x), Mathf.FloorToInt(position.z));
        }

        /// <summary>
        /// The roads joined edge to edge, one after another, to the road on the start tile; none
        /// when no road lies there.
        /// </summary>
        private static HashSet<AppCell> RoadsReachedFrom(IntVector2 startTile, Dictionary<IntVector2, AppCell> roads)
        {
            var reached = new HashSet<AppCell>();
            AppCell startRoad;
            if (!roads.TryGetValue(startTile, out startRoad))
            {
                return reached;
            }

            var open = new Queue<IntVector2>();
            reached.Add(startRoad);
            open.Enqueue(startTile);
            IntVector2[] steps = { IntVector2.Right, IntVector2.Right * -1, IntVector2.Up, IntVector2.Up * -1 };
            while (open.Count > 0)
            {
                IntVector2 tile = open.Dequeue();
                foreach (IntVector2 step in steps)
                {
                    AppCell road;
                    if (roads.TryGetValue(tile + step, out road) && reached.Add(road))
                    {
                        open.Enqueue(tile + step);
                    }
                }
            }
            return reached;
        }
    }
}
