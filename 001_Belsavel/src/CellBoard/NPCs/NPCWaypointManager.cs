using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.CellBoard.NPCs
{
    /// <summary>
    /// Manages all waypoints which currently exist on the active board.
    /// </summary>
    public static class NPCWaypointManager
    {
        /// <summary>
        /// Map between waypoint types and the registered waypoints.
        /// </summary>
        private static Dictionary<NPCWaypointType, HashSet<NPCWaypoint>> _waypoints = new Dictionary<NPCWaypointType, HashSet<NPCWaypoint>>();

        #region Registration

        /// <summary>
        /// Registers the waypoint.  Nothing will happen if already registered.
        /// </summary>
        /// <param name="waypoint">Waypoint.</param>
        public static void RegisterWaypoint(NPCWaypoint waypoint)
        {
            // The set for a type is created on first use; HashSet makes repeat registration a
            // no-op.
            if (!_waypoints.ContainsKey(waypoint.waypointType)) {
                _waypoints.Add(waypoint.waypointType, new HashSet<NPCWaypoint>());
            }
            _waypoints[waypoint.waypointType].Add(waypoint);
        }

        /// <summary>
        /// Unregisters the waypoint.  Nothing will happen if not previously registered.
        /// </summary>
        /// <param name="waypoint">Waypoint.</param>
        /// <param name="shouldDestroy">Indicates whether the waypoint should be destroyed.</param>
        public static void UnregisterWaypoint(NPCWaypoint waypoint, bool shouldDestroy = false)
        {
            // Looks in the set for the waypoint's current type; after a type change, a stale entry
            // under the old type is not removed.
            if (!_waypoints.ContainsKey(waypoint.waypointType)) {
                return;
            }

            _waypoints[waypoint.waypointType].Remove(waypoint);

            if (shouldDestroy) {
                // Destroys only the component; its GameObject, collider and rigidbody remain.
                UnityEngine.Object.Destroy(waypoint);
            }
        }

        #endregion

        #region State

        /// <summary>
        /// Enables the waypoint.
        /// </summary>
        /// <param name="waypoint">Waypoint.</param>
        public static void EnableWaypoint(NPCWaypoint waypoint)
        {
            // Being enabled and being registered are the same state here: membership in the type's
            // set.
            RegisterWaypoint(waypoint);
        }

        /// <summary>
        /// Disables the waypoint.
        /// </summary>
        /// <param name="waypoint">Waypoint.</param>
        public static void DisableWaypoint(NPCWaypoint waypoint)
        {
            UnregisterWaypoint(waypoint);
        }

        /// <summary>
        /// Gets a value indicating whether the waypoint is enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if the waypoint is enabled; otherwise, <c>false</c>.
        /// </value>
        public static bool IsWaypointEnabled(NPCWaypoint waypoint)
        {
            // Enabled means only that the waypoint is present in its type's set.
            return _waypoints.ContainsKey(waypoint.waypointType) && _waypoints[waypoint.waypointType].Contains(waypoint);
        }

        #endregion

        #region Access

        /// <summary>
        /// Gets any waypoint of type.  The waypoint returned is chosen at random.
        /// </summary>
        /// <returns>The any waypoint of type.</returns>
        /// <param name="type">Type.</param>
        public static NPCWaypoint GetAnyWaypointOfType(NPCWaypointType type)
        {
            // An empty result is passed straight to Random(), so the result with no waypoints of
            // the type depends on that helper.
            return GetWaypointsOfType(type).Random();
        }

        /// <summary>
        /// Gets the closest waypoint of type.
        /// </summary>
        /// <returns>The closest waypoint of type.</returns>
        /// <param name="type">Type.</param>
        /// <param name="fromPosition">From position.</param>
        public static NPCWaypoint GetClosestWaypointOfType(NPCWaypointType type, Vector3 fromPosition)
        {
            // Null when no waypoint of the type is registered.
            return GetWaypointsOfTypeSortedByDistance(type, fromPosition).FirstOrDefault();
        }

        /// <summary>
        /// Gets the waypoints of type.
        /// </summary>
        /// <returns>The waypoints of type.</returns>
        /// <param name="type">Type.</param>
        public static NPCWaypoint[] GetWaypointsOfType(NPCWaypointType type)
        {
            if (!_waypoints.ContainsKey(type)) {
                return new NPCWaypoint[0];
            }
            // A copy is returned, so callers can change registrations while going through it.
            return _waypoints[type].ToArray();
        }

        /// <summary>
        /// Gets the randomized waypoints of type.
        /// </summary>
        /// <returns>The randomized waypoints of type.</returns>
        /// <param name="type">Type.</param>
        public static NPCWaypoint[] GetRandomizedWaypointsOfType(NPCWaypointType type)
        {
            if (!_waypoints.ContainsKey(type)) {
                return new NPCWaypoint[0];
            }
            List<NPCWaypoint> shuffled = _waypoints[type].ToList();
            // Shuffles a copy, leaving the registered set untouched.
            shuffled.Shuffle();
            return shuffled.ToArray();
        }

        /// <summary>
        /// Gets the waypoints of type sorted by distance from a position.
        /// </summary>
        /// <returns>The waypoints of type sorted by distance.</returns>
        /// <param name="type">Type.</param>
        /// <param name="fromPosition">From position.</param>
        public static NPCWaypoint[] GetWaypointsOfTypeSortedByDistance(NPCWaypointType type, Vector3 fromPosition)
        {
            if (!_waypoints.ContainsKey(type)) {
                return new NPCWaypoint[0];
            }

            // Sorted by straight-line distance including height; waypoints at equal distance come
            // out in set order.
            var sorted = from wp in _waypoints[type] 
                select new {wp = wp, distance = Vector3.Distance(wp.transform.position, fromPosition)} into entry
                orderby entry.distance
                select entry.wp;

            return sorted.ToArray();
        }

        #endregion
    }
}
