using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard.NPCs
{
    /// <summary>
    /// StateMachineBehaviour that will have the NPC navigate to a specified waypoint when it enters a specified state.
    /// </summary>
    public class NavigateToWaypointStateMachineBehaviour : NPCStateMachineBehaviour
    {
        /// <summary>
        /// Modes for determining which waypoint to navigate to.
        /// </summary>
        public enum DestinationMode
        {
            /// <summary>
            /// Attempts to navigate to any waypoint type.
            /// </summary>
            Any,

            /// <summary>
            /// Attempts to navigate to the waypoint closest to the current position.
            /// </summary>
            Closest,

            /// <summary>
            /// Attempts to navigate to a different random waypoint each time.
            /// </summary>
            Random
        }

        /// <summary>
        /// Type of waypoint to navigate to. (Disabled On-Play)
        /// </summary>
        [DisableInspectorOnPlay]
        public NPCWaypointType destinationType;

        /// <summary>
        /// Mode used to determine which waypoint to navigate to. (Disabled On-Play)
        /// </summary>
        [DisableInspectorOnPlay]
        public DestinationMode destinationMode;

        /// <summary>
        /// Whether the NPC should attempt to navigate to the waypoint via pathfinding.
        /// </summary>
        public bool useOffgridNavigation;

        /// <summary>
        /// Whether the NPC player model should rotate to match the rotation of the destination waypoint. 
        /// </summary>
        public bool rotateToFaceWaypoint = true;

        /// <summary>
        /// Cached reference to the animator.
        /// </summary>
        private Animator _animator;

        #region Event Handlers

        /// <summary>
        /// Upon entering this state all of the appropriate event handlers are registered.
        /// </summary>
        /// <param name="animator">Animator.</param>
        /// <param name="stateInfo">State info.</param>
        /// <param name="layerIndex">Layer index.</param>
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            // Cached so the navigation callbacks, which fire after this method returns, can reach
            // the animator that entered the state.
            _animator = animator;

            // The pool's order carries the mode: shuffled for Random, nearest first for Closest,
            // set order for Any.
            NPCWaypoint[] waypoints = GetWaypointPool();
            NPCNavigationCallbacks callbacks = new NPCNavigationCallbacks();

            // Off-grid navigation picks one waypoint from the pool and registers only the arrival
            // callback, so the path-found and no-path triggers never fire on this branch.
            if (useOffgridNavigation) {
                // If this is nomad navigation, we no longer care about pathfinding, so just navigate to the destination regardless
                NPCWaypoint destination = (destinationMode == DestinationMode.Closest && waypoints.Length > 0) ? waypoints[0] : waypoints.Random();
                callbacks.SetArrivedToDestinationCallback(HandleArrivedToDestination);
                this.NPC.NavigateToWaypointWithoutPathFinding(destination, callbacks);
            } else {
                // If this is grid navigation, respect pathfinding
                callbacks.SetPathNotFoundCallback(HandleNoPathFoundToDestination);
                // All three callbacks are set before the call below, since navigation may report
                // back through them at any time after it starts.
                callbacks.SetArrivedToDestinationCallback(HandleArrivedToDestination);
                callbacks.SetPathFoundCallback(HandleFoundPathToDestination);
                // Receives the whole ordered pool rather than one waypoint, so the pool's order
                // decides which waypoint is tried first.
                this.NPC.NavigateToFirstPathableWaypoint(waypoints, callbacks);
            }
        }

        /// <summary>
        /// Handles the arrived to destination event.  This can be overriden by subclasses to perform
        /// different actions than just dealing with the animator.
        /// </summary>
        /// <param name="destination">Waypoint destination.</param>
        protected virtual void HandleArrivedToDestination(NPCWaypoint destination)
        {
            // The destination can be null, so it is checked before its rotation is read.
            if (rotateToFaceWaypoint && destination != null) {
                _animator.gameObject.transform.rotation = destination.transform.rotation;
            }
        }

        /// <summary>
        /// Handles the no path found to destination event.  This can be overriden by subclasses to perform
        /// different actions than just dealing with the animator.
        /// </summary>
        protected virtual void HandleNoPathFoundToDestination()
        {
            // PathLength of -1 lets animator conditions tell "no path" apart from a path of zero
            // points.
            _animator.SetTrigger("NoPathToDestination");
            _animator.SetInteger("PathLength", -1);
        }

        /// <summary>
        /// Handles the found path to destination event.  This can be overriden by subclasses to perform
        /// different actions than just dealing with the animator.
        /// </summary>
        /// <param name="waypoint">Waypoint.</param>
        /// <param name="path">Path.</param>
        protected virtual void HandleFoundPathToDestination(NPCWaypoint waypoint, Vector3[] path)
        {
            _animator.SetTrigger("FoundPathToDestination");
            // The animator gets the number of path points, so a transition can branch on path
            // length.
            _animator.SetInteger("PathLength", path.Length);
        }

        #endregion

        /// <summary>
        /// Determines the appropriate pool of waypoints to navigate to based on the mode selected.
        /// </summary>
        /// <returns>Waypoint pool.</returns>
        protected NPCWaypoint[] GetWaypointPool()
        {
            // An empty array comes back when no waypoint of the type is registered, whatever the
            // mode.
            if (destinationMode == DestinationMode.Random) {
                return NPCWaypointManager.GetRandomizedWaypointsOfType(destinationType);
            } else if (destinationMode == DestinationMode.Closest) {
                // Sorted by distance from the NPC's position at the moment the state is entered,
                // not at arrival.
                return NPCWaypointManager.GetWaypointsOfTypeSortedByDistance(destinationType, this.NPC.transform.position);
            } else {
                return NPCWaypointManager.GetWaypointsOfType(destinationType);
            }
        }
    }
}
