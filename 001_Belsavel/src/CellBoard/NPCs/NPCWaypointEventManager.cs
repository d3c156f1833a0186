using System;
using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard.NPCs
{
    /// <summary>
    /// Waypoint event manager that hooks into the board manager's cell events to test for colliding with
    /// NPC waypoints using the cell models' occupied positions.
    /// </summary>
    public class NPCWaypointEventManager : MonoBehaviour
    {
        private void Awake()
        {
            // The board events are static, so the handlers must be detached in OnDestroy;
            // otherwise they keep firing into a destroyed component.
            BoardManager.OnCellAddedToBoard += HandleOnCellAddedToBoard;
            BoardManager.OnInitialCellsAddedToBoard += HandleOnInitialCellsAddedToBoard;
            // "Will change" fires while the cell is still at its old spot, which is where the
            // waypoints it is leaving are found.
            BoardManager.OnCellTransformWillChange += HandleOnCellTransformWillChange;
            BoardManager.OnCellTransformDidChange += HandleOnCellTransformDidChange;
            BoardManager.OnCellRemovedFromBoard += HandleOnCellRemovedFromBoard;
        }

        private void OnDestroy()
        {
            BoardManager.OnCellAddedToBoard -= HandleOnCellAddedToBoard;
            BoardManager.OnInitialCellsAddedToBoard -= HandleOnInitialCellsAddedToBoard;
            BoardManager.OnCellTransformWillChange -= HandleOnCellTransformWillChange;
            BoardManager.OnCellTransformDidChange -= HandleOnCellTransformDidChange;
            BoardManager.OnCellRemovedFromBoard -= HandleOnCellRemovedFromBoard;
        }

        /// <summary>
        /// Handles the event when a cell is added to the board.
        /// </summary>
        /// <param name="cell">Cell.</param>
        private void HandleOnCellAddedToBoard(Cell cell)
        {
            // Added cells disable any waypoint they overlap.
            ApplyCallbackToWaypointsAffectedByCell(cell, (NPCWaypoint waypoint) => {
                waypoint.HandleWaypointEnteredCell();
            });
        }

        /// <summary>
        /// Handles the event when a list of cells are initially added to the board.
        /// </summary>
        /// <param name="cells">Cells.</param>
        private void HandleOnInitialCellsAddedToBoard(List<Cell> cells)
        {
            // Each cell in the initial batch is handled as a single add.
            foreach (Cell cell in cells) {
                ApplyCallbackToWaypointsAffectedByCell(cell, (NPCWaypoint waypoint) => {
                    waypoint.HandleWaypointEnteredCell();
                });
            }
        }

        /// <summary>
        /// Handles the event when a cells transform has changed and the cell is at its new position.
        /// </summary>
        /// <param name="cell">Cell.</param>
        /// <param name="fromTransform">From transform.</param>
        /// <param name="toTransform">To transform.</param>
        private void HandleOnCellTransformDidChange(Cell cell, TransformData fromTransform, TransformData toTransform)
        {
            // After a move, waypoints under the cell's new spot are disabled.
            ApplyCallbackToWaypointsAffectedByCell(cell, (NPCWaypoint waypoint) => {
                waypoint.HandleWaypointEnteredCell();
            });
        }

        /// <summary>
        /// Handles the event when a cells transform is about to change and the cell is still at its old position.
        /// </summary>
        /// <param name="cell">Cell.</param>
        /// <param name="fromTransform">From transform.</param>
        /// <param name="toTransform">To transform.</param>
        private void HandleOnCellTransformWillChange(Cell cell, TransformData fromTransform, TransformData toTransform)
        {
            // Before a move, waypoints under the old spot are re-checked; the DidChange handler
            // then disables any the cell still covers.
            ApplyCallbackToWaypointsAffectedByCell(cell, (NPCWaypoint waypoint) => {
                waypoint.HandleWaypointExitCell();
            });
        }

        /// <summary>
        /// Handles the event when a cell is removed from the board.
        /// </summary>
        /// <param name="cell">Cell.</param>
        private void HandleOnCellRemovedFromBoard(Cell cell)
        {
            // Removal re-checks waypoints instead of enabling them outright, so their own criteria
            // still apply.
            ApplyCallbackToWaypointsAffectedByCell(cell, (NPCWaypoint waypoint) => {
                waypoint.HandleWaypointExitCell();
            });
        }

        /// <summary>
        /// Applies the passed callback to all NPC waypoints which the cell occupies.  We do this by using the
        /// cell model's occupied positions and testing whether any waypoint colliders are affected.
        /// </summary>
        /// <param name="cell">Cell.</param>
        /// <param name="callback">Callback.</param>
        private void ApplyCallbackToWaypointsAffectedByCell(Cell cell, Action<NPCWaypoint> callback)
        {
            // Tests each point the model occupies rather than the cell's bounds, so a waypoint
            // under a gap in the footprint stays untouched.
            var occupiedPositions = cell.GetPositionsOccupiedByModel();
            foreach (var position in occupiedPositions) {
                // Overlap the cell's occupied position with the waypoint layer
                var hits = Physics.OverlapSphere(position, NPCWaypoint.kSphereRadius, LayerMaskExtensions.NameToMask(NPCWaypoint.kWaypointLayerName));
                foreach (var hit in hits) {
                    // Apply the action to the waypoint if it has been hit
                    var waypoint = hit.GetComponent<NPCWaypoint>();
                    // Colliders on the waypoint layer without an NPCWaypoint component are
                    // ignored.
                    if (waypoint == null) {
                        continue;
                    }
                    // A waypoint reached from several occupied positions gets the callback once
                    // for each position.
                    callback(waypoint);
                }
            }
        }
    }
}
