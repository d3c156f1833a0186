using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard.NPCs
{
    /// <summary>
    /// An waypoint at which an NPC may head to, stop at, and head away from.
    /// </summary>
    [AddComponentMenu("")]
    public class NPCWaypoint : MonoBehaviour
    {
        /// <summary>
        /// Signature shared by every per-waypoint NPC event below.
        /// </summary>
        public delegate void NPCCallback(NPCWaypoint sender, NPC npc);

        /// <summary>
        /// Sphere radius for when a registered NPC is considered arrived to a waypoint.
        /// This value also indicated the collider's radius. Size 1.0f will basically
        /// fill a grid tile.
        /// </summary>
        public const float kSphereRadius = 0.25f;

        /// <summary>
        /// Name of the waypoint layer.
        /// </summary>
        public static string kWaypointLayerName = "Waypoints";

        /// <summary>
        /// Type of this waypoint.
        /// </summary>
        public NPCWaypointType waypointType;

        /// <summary>
        /// Criteria for when this waypoint is enabled.  When it is disabled the waypoint
        /// will not be registered in the waypoints manager.
        /// </summary>
        protected Criteria<NPCWaypoint> _enableWaypointCriteria;

        /// <summary>
        /// Occurs when a npc starts to head towards this waypoint.
        /// </summary>
        public event NPCCallback OnNPCHeadingToWaypoint = delegate(NPCWaypoint sender, NPC npc) {
        };

        /// <summary>
        /// Occurs when a npc is estimated to arrive to this waypoint.
        /// </summary>
        public event NPCCallback OnNPCWillArriveToWaypoint = delegate(NPCWaypoint sender, NPC npc) {
        };

        /// <summary>
        /// Occurs when a npc has arrived to this waypoint.
        /// </summary>
        public event NPCCallback OnNPCArrivedToWaypoint = delegate(NPCWaypoint sender, NPC npc) {
        };

        /// <summary>
        /// Occurs when a npc stopped heading to this waypoint.  This event is also called when
        /// a npc has arrived at this waypoint.
        /// </summary>
        public event NPCCallback OnNPCStoppedHeadingToWaypoint = delegate(NPCWaypoint sender, NPC npc) {
        };

        /// <summary>
        /// Occurs when a npc left this waypoint (Once a npc has arrived, moved, and is no longer arrived).
        /// </summary>
        public event NPCCallback OnNPCLeftWaypoint = delegate(NPCWaypoint sender, NPC npc) {
        };

        #region Factory

        /// <summary>
        /// These overloads only fill in defaults: name "Waypoint", no parent, base NPCWaypoint
        /// type.
        /// </summary>
        public static NPCWaypoint MakeWaypoint(NPCWaypointType waypointType)
        {
            return MakeWaypoint<NPCWaypoint>(waypointType);
        }

        public static NPCWaypoint MakeWaypoint(NPCWaypointType waypointType, string name)
        {
            return MakeWaypoint<NPCWaypoint>(waypointType, name);
        }

        public static NPCWaypoint MakeWaypoint(NPCWaypointType waypointType, string name, Transform parent)
        {
            return MakeWaypoint<NPCWaypoint>(waypointType, name, parent);
        }

        public static T MakeWaypoint<T>(NPCWaypointType waypointType) where T : NPCWaypoint
        {
            return MakeWaypoint<T>(waypointType, "Waypoint");
        }

        public static T MakeWaypoint<T>(NPCWaypointType waypointType, string name) where T : NPCWaypoint
        {
            return MakeWaypoint<T>(waypointType, name, null);
        }

        /// <summary>
        /// Builds a fresh GameObject holding a trigger sphere, a rigidbody and the waypoint
        /// component.
        /// </summary>
        public static T MakeWaypoint<T>(NPCWaypointType waypointType, string name, Transform parent) where T : NPCWaypoint
        {
            // Create the object
            GameObject go = new GameObject(name);
            // Parent is set before the local pose, so the identity rotation and zero position are
            // relative to the parent, or to the world when it is null.
            go.transform.parent = parent;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localPosition = Vector3.zero;

            // Use the specific waypoints physics layer for collision detection
            go.SetLayerByName(kWaypointLayerName);

            // Configure the collider
            SphereCollider collider = go.AddComponent<SphereCollider>() as SphereCollider;
            // Same radius that the cell overlap tests use, so the collider matches what those
            // queries detect.
            collider.radius = kSphereRadius;
            collider.isTrigger = true;

            // Add a rigid body so this object can trigger OnCollision* in the waypoints manager
            Rigidbody rigidBody = go.AddComponent<Rigidbody>() as Rigidbody;
            // Without this the rigidbody would fall under gravity and carry the waypoint off its
            // spot.
            rigidBody.useGravity = false;

            // Awake runs inside AddComponent and registers under the field's default type; this
            // line then changes the type, and the second registration files the waypoint under its
            // real type. The entry under the default type is left in place unless the two types
            // match.
            T waypoint = go.AddComponent<T>() as T;
            waypoint.waypointType = waypointType;
            NPCWaypointManager.RegisterWaypoint(waypoint);

            return waypoint;
        }

        #endregion

        #region MonoBehaviour Lifecycle

        /// <summary>
        /// Upon awaking, load the criteria for this waypoint.  The load process
        /// is a virtual method to allow subclasses to fill out the criteria however
        /// they please.  For example, waypoints in the grid may want to load criteria
        /// from a board plist.
        /// </summary>
        private void Awake()
        {
            // Criteria are loaded before registering, since UpdateState in Start relies on them
            // being non-null.
            _enableWaypointCriteria = LoadWaypointEnableCriteria();
            // Every waypoint starts enabled; Start then disables it if its criteria fail.
            NPCWaypointManager.RegisterWaypoint(this);
        }

        /// <summary>
        /// Upon start, update the state to verify if this waypoint should be enabled.
        /// </summary>
        private void Start()
        {
            UpdateState();
        }

        private void OnDestroy()
        {
            // Removes it from its type's set so destroyed waypoints are not handed out as
            // destinations.
            NPCWaypointManager.UnregisterWaypoint(this);
        }

        /// <summary>
        /// Loads the waypoint enable criteria.
        /// </summary>
        protected virtual Criteria<NPCWaypoint> LoadWaypointEnableCriteria()
        {
            // A new empty criteria object is returned by default; subclasses override this to add
            // real conditions.
            return new Criteria<NPCWaypoint>();
        }

        #endregion

        #region State

        /// <summary>
        /// Evaluates the waypoint enable criteria to see if this waypoint should be enabled
        /// or disabled.  If the waypoint is not enabled, it will be removed from the waypoints
        /// manager and neither detect nor trigger any waypoint events.  If the waypoint is enabled,
        /// it will be added to the waypoints manager and will begin detect and trigger any
        /// waypoint events.
        /// </summary>
        public void UpdateState()
        {
            // Enabling and disabling only add to or remove from the manager's sets; the GameObject
            // and its collider stay active.
            if (!_enableWaypointCriteria.IsCriterionMet(this)) {
                NPCWaypointManager.DisableWaypoint(this);
                return;
            }
            NPCWaypointManager.EnableWaypoint(this);
        }

        /// <summary>
        /// Disables this waypoint.
        /// </summary>
        public void Disable()
        {
            // Skips the criteria check; a later UpdateState can enable the waypoint again.
            NPCWaypointManager.DisableWaypoint(this);
        }

        #endregion

        #region Grid Cell Events

        /// <summary>
        /// Handles the event when a grid cell enters this waypoint.
        /// 
        /// By default, this will disable the waypoint.
        /// 
        /// This method is public to enable direct event handling from waypoint event subscribers.
        /// </summary>
        public void HandleWaypointEnteredCell()
        {
            // Any cell entering the waypoint switches it off, whatever its criteria say.
            Disable();
        }

        /// <summary>
        /// Handles the event when a grid cell exits this waypoint.
        /// 
        /// By default, this will update the waypoint state.
        /// 
        /// This method is public to enable direct event handling from waypoint event subscribers.
        /// </summary>
        public void HandleWaypointExitCell()
        {
            // Goes back to the criteria rather than simply enabling, so a waypoint whose criteria
            // fail stays off after a cell leaves.
            UpdateState();
        }

        /// <summary>
        /// Indicates whether this waypoint is inside a cell.  This method is more accurate than just checking
        /// whether the waypoint is enabled since there may still be information not updated in the waypoints
        /// manager.
        /// </summary>
        /// <returns><c>true</c>, if this waypoint is inside a cell, <c>false</c> otherwise.</returns>
        public bool IsInsideCell()
        {
            // Queries the physics world directly, so it shows current cell overlap whatever the
            // manager's sets hold.
            Collider[] coll = Physics.OverlapSphere(transform.position, kSphereRadius, LayerMaskExtensions.NamesToMask(Cell.kCellLayerName));
            return (coll.Length > 0);
        }

        #endregion

        #region NPC Events

        /// <summary>
        /// Handles the event when a npc starts to head to me.
        /// 
        /// This method is public to enable direct event handling for subscribers to the OnNPCHeadingToWaypoint event.
        /// </summary>
        /// <param name="sender">NPC.</param>
        public void OnNPCHeadingToMe(NPC sender)
        {
            // The events start with an empty delegate, so they can be raised with no null check
            // even when nobody is subscribed.
            OnNPCHeadingToWaypoint(this, sender);
        }

        /// <summary>
        /// Handles the event when a npc is estimated to arrive at me.
        /// 
        /// This method is public to enable direct event handling for subscribers to the OnNPCWillArriveToWaypoint event.
        /// </summary>
        /// <param name="sender">NPC.</param>
        public void OnNPCWillArriveToMe(NPC sender)
        {
            OnNPCWillArriveToWaypoint(this, sender);
        }

        /// <summary>
        /// Handles the event when a npc has arrived at me.
        /// 
        /// This method is public to enable direct event handling for subscribers to the OnNPCArrivedToWaypoint event.
        /// </summary>
        /// <param name="sender">NPC.</param>
        public void OnNPCArrivedToMe(NPC sender)
        {
            OnNPCArrivedToWaypoint(this, sender);
        }

        /// <summary>
        /// Handles the event when a npc has stopped heading to me.
        /// 
        /// This method is public to enable direct event handling for subscribers to the OnNPCStoppedHeadingToWaypoint event.
        /// </summary>
        /// <param name="sender">NPC.</param>
        public void OnNPCStoppedHeadingToMe(NPC sender)
        {
            OnNPCStoppedHeadingToWaypoint(this, sender);
        }

        /// <summary>
        /// Handles the event when a npc has left me.
        /// 
        /// This method is public to enable direct event handling for subscribers to the OnNPCLeftWaypoint event.
        /// </summary>
        /// <param name="sender">NPC.</param>
        public void OnNPCLeftMe(NPC sender)
        {
            OnNPCLeftWaypoint(this, sender);
        }

        #endregion

        #region Gizmos

        private void OnDrawGizmos()
        {
            // Blue means enabled in the manager and red means disabled; this shows in the editor
            // Scene view.
            bool enabled = NPCWaypointManager.IsWaypointEnabled(this);
            Gizmos.color = enabled ? Color.blue : Color.red;
            Gizmos.DrawSphere(transform.position, kSphereRadius);
        }

        #endregion
    }
}
