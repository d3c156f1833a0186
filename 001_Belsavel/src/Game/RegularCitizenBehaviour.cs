/*
 * Drives an ordinary citizen that wanders between road waypoints for as long as it lives, starting
 * a new trip to a random connected road waypoint on every arrival. A call-to-action can be shown
 * at once or deferred until the next arrival, and while one is shown or pending the citizen
 * refuses to despawn. Taps on the CTA raise a static event and a global TapOnCitizenEvent.
 */
using System;
using UnityEngine;
using Belsavel.CellBoard.NPCs;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.CellBoard;
using Belsavel.Events;

namespace Belsavel.Game
{    
    using Debug = UnityEngine.Debug;
    using CitizenTypeEnum = CitizenType;
    using System.Collections.Generic;

    public class RegularCitizenBehaviour : CitizenBehaviour
    {
        /// <summary>
        /// Set by ShowCTAWhenPossible and consumed on the next arrival or by ClearCTAState.
        /// </summary>
        private bool _showCTAWhenPossible = false;

        #region Event Binding
        public delegate void RegularCitizenCallback(RegularCitizenBehaviour sender);
        public static event RegularCitizenCallback RegularCitizenTapped = (RegularCitizenBehaviour a) => {}; // Default implementation so we don't have to check for null.

        #endregion
        #region Navigation & CTA

        protected override void NavigateToCell(System.Action<NPCWaypoint> pathFoundCallback, System.Action noPathFoundCallback)
        {
            // Candidates are road waypoints that are RoadWaypoints with a road attached, minus any
            // at exactly the citizen's current position, so it does not pick the spot where it
            // stands.
            var allWayPoints = NPCWaypointManager.GetWaypointsOfType(NPCWaypointType.Road);
            var connectedRoadWayPoints = new List<NPCWaypoint>();
            for (int i = 0; i < allWayPoints.Length; i++)
            {
                var waypoint = allWayPoints[i];
                var roadWaypoint = waypoint as RoadWaypoint;
                if (roadWaypoint == null || roadWaypoint.Road == null)
                {
                    continue;
                }
                if (roadWaypoint.transform.position == gameObject.transform.position)
                {
                    continue;
                }
                connectedRoadWayPoints.Add(waypoint);
            }

            Action<NPCWaypoint, Vector3[]> pathFound = (waypoint, path) => { if (pathFoundCallback != null) pathFoundCallback(waypoint); };
            Action noPathFound = () => { if (noPathFoundCallback != null) noPathFoundCallback(); };
            // Each arrival starts the next trip with null callbacks, so the caller's callbacks
            // fire only for the first trip, and then switches to the CTA state if one was
            // requested.
            Action<NPCWaypoint> arrivedAtDestination = (waypoint) =>
            {
                NavigateToCell(null, null);
                TransitionToCTAStateIfNecessary();
            };

            NPCNavigationCallbacks callbacks = new NPCNavigationCallbacks();
            callbacks.SetPathFoundCallback(pathFound);
            callbacks.SetPathNotFoundCallback(noPathFound);
            callbacks.SetArrivedToDestinationCallback(arrivedAtDestination);

            NavigateToRandomPathableWaypoint(connectedRoadWayPoints.ToArray(), callbacks, ((List<UnityEngine.Vector3>)new List<UnityEngine.Vector3>() { gameObject.transform.position }));
        }
        
        private void TransitionToCTAStateIfNecessary()
        {
            if (_showCTAWhenPossible)
            {
                SetAnimationState(CITIZEN_SHOWING_CTA_STATE_NAME);
                _showCTAWhenPossible = false;
            }
        }
        public bool IsShowingCTA()
        {
            // A pending request counts, so a citizen asked to show a CTA is treated as showing it
            // before it arrives.
            return GetAnimationState(CITIZEN_SHOWING_CTA_STATE_NAME) || _showCTAWhenPossible;
        }

        public void ShowCTAWhenPossible()
        {
            _showCTAWhenPossible = true;
        }

        #endregion
        #region AnimatorUtils
        public override int CitizenType
        {
            get
            {
                return (int)CitizenTypeEnum.RegularCitizen;
            }
        }

        /// <summary>
        /// Returns the animator to walking only if it is not already there, and drops any pending
        /// request.
        /// </summary>
        public void ClearCTAState()
        {
            if (!GetAnimationState(CITIZEN_WALKING_STATE_NAME))
            {
                SetAnimationState(CITIZEN_WALKING_STATE_NAME);
            }

            _showCTAWhenPossible = false;
        }

        public void ShowCTAImmediately()
        {
            SetAnimationState(CITIZEN_SHOWING_CTA_STATE_NAME);
        }
        #endregion

        public int NPCArtType
        {
            get
            {
                return (int)npcArtType;
            }
        }
        #region Tap Actions

        /// <summary>
        /// Base handling runs first, then the listeners of RegularCitizenTapped, then the
        /// broadcast.
        /// </summary>
        public override void CTATapped(string ctaStateName)
        {
            base.CTATapped(ctaStateName);

            RegularCitizenTapped(this);

            EventManager.Broadcast(new TapOnCitizenEvent());
        }
        #endregion

        #region Visbility Manager
        public override bool CanDespawn()
        {
            return !IsShowingCTA();
        }
        #endregion
    }
}
