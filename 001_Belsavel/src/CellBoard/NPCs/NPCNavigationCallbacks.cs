/*
 * Bundles the three outcome delegates of a navigation request (path found, no path, arrival) so
 * that NavigationHandler can invoke them without knowing the caller. The handler keeps one
 * instance for the whole request, and its Reset turns that instance's delegates into no-ops.
 */
using UnityEngine;
using System;
using Belsavel.CellBoard.NPCs;

namespace Belsavel.CellBoard.NPCs
{
    public class NPCNavigationCallbacks
    {
        private Action<NPCWaypoint, Vector3[]> _pathFoundCallback;
        private Action _pathNotFoundCallback;
        private Action<NPCWaypoint> _arrivedToDestinationCallback;

        public NPCNavigationCallbacks()
        {
            // Starts with empty delegates, so each invoke method is harmless before any setter
            // runs.
            Reset();
        }

        public NPCNavigationCallbacks( Action<NPCWaypoint, Vector3[]> pathFoundCallback, Action pathNotFoundCallback, Action<NPCWaypoint> arrivedToDestinationCallback )
        {
            // Delegates are stored as given, with nothing substituted for a null argument.
            _pathFoundCallback = pathFoundCallback;
            _pathNotFoundCallback = pathNotFoundCallback;
            _arrivedToDestinationCallback = arrivedToDestinationCallback;
        }

        public void Reset()
        {
            // Replaces each delegate with an empty one, so later PathFound, PathNotFound or
            // ArrivedToDestination calls do nothing.
            _pathFoundCallback = delegate(NPCWaypoint waypoint, Vector3[] path){};
            _pathNotFoundCallback = delegate(){};
            _arrivedToDestinationCallback = delegate(NPCWaypoint waypoint){};
        }

        public void PathFound( NPCWaypoint waypoint, Vector3[] path )
        {
            _pathFoundCallback( waypoint, path );
        }

        public void PathNotFound()
        {
            _pathNotFoundCallback();
        }

        public void ArrivedToDestination( NPCWaypoint waypoint )
        {
            _arrivedToDestinationCallback( waypoint );
        }

        public void SetPathFoundCallback( Action<NPCWaypoint, Vector3[]> callback )
        {
            _pathFoundCallback = callback;
        }

        public void SetPathNotFoundCallback( Action callback )
        {
            _pathNotFoundCallback = callback;
        }

        public void SetArrivedToDestinationCallback( Action<NPCWaypoint> callback )
        {
            _arrivedToDestinationCallback = callback;
        }
    }
}
