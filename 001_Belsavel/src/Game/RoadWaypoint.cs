/*
 * Creates waypoints that NPCs can walk to on road cells. MakeWaypoint makes a child object at the
 * road's origin with no local rotation, marks it as a road waypoint, keeps the road and registers
 * it with NPCWaypointManager before returning it.
 */
using Belsavel.CellBoard.NPCs;
using UnityEngine;

namespace Belsavel.Game
{
    // Represents a waypoint that an npc may walk to
    public class RoadWaypoint : NPCWaypoint
    {
        public AppCell Road { get; set; }

        public static RoadWaypoint MakeWaypoint(string name, AppCell road)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = road.transform;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localPosition = Vector3.zero;
            
            RoadWaypoint wp = go.AddComponent<RoadWaypoint>();
            wp.waypointType = NPCWaypointType.Road;
            wp.Road = road;
            
            NPCWaypointManager.RegisterWaypoint(wp);
            
            return wp;
        }     
    }
}
