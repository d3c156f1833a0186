/*
 * A citizen NPC that loads its art prefab the first time it is set up; every later SetUp only
 * reinitializes it, restarts navigation and re-enables movement. Speaking, walking and CTA are
 * three bool parameters on the root Animator. SetAnimationState keeps at most one of them on and
 * picks the walker or standby collider to match. Each frame HandleUpdate moves the visibility
 * bounds to the transform and ends speech once the configured duration has passed. A CTA tap
 * starts speech and a speech-bubble tap stops it. The nested navigation handler tries shuffled
 * road waypoints one at a time until one can be pathed to.
 */
using System;

using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.CellBoard.NPCs;
using Belsavel.Core;
using Belsavel.Core.MeshMerge;

namespace Belsavel.Game
{
    /// <summary>
    /// Acts as its own text-generator datasource, speech-bubble delegate, citizen-type and item-id
    /// datasource, so those collaborators query this same instance.
    /// </summary>
    public class CitizenBehaviour : Belsavel.CellBoard.NPCs.NPC, ICitizenTextGeneratorDatasource, ISpeechBubbleViewDelegate, ICitizenTypeDatasource, IItemIdDatasource
    {
        /// <summary>
        /// Multiplies the root's existing localScale, and only on the first SetUp; e.g. 0.5 applied
        /// to a scale of (2,2,2) gives (1,1,1).
        /// </summary>
        public float scale;
        [SerializeField]
        PrefabLoader _artPrefabLoader;

        /// <summary>
        /// The walker collider is active only in the walking state and the standby collider in
        /// every other state; SetAnimationState does this only when both are assigned.
        /// </summary>
        [SerializeField]
        Collider _colliderForWalker;
        [SerializeField]
        Collider _colliderForStandby;

        protected CitizenArtType npcArtType;
        protected CitizenType citizenType;

        /// <summary>
        /// Exposes the protected enum as an int for ICitizenTypeDatasource.
        /// </summary>
        public virtual int CitizenType
        {
            get
            {
                return (int)citizenType;
            }
        }

        /// <summary>
        /// Always 0 in this class; subclasses may override it.
        /// </summary>
        public virtual int ItemId
        {
            get
            {
                return 0;
            }
        }

        private CTATappableBehaviour _cta;

        /// <summary>
        /// Width and depth of the visibility bounds in world units; the height comes from
        /// cameraCullingHeight.
        /// </summary>
        const float VISIBLE_BOUNDS_SIZE = 10f;
        public float cullingBoundMultiplier = 0.25f;
        public float cameraCullingHeight = 1f;

        /// <summary>
        /// Reset to zero by Speak and increased by HandleUpdate only while the speaking bool is
        /// set.
        /// </summary>
        protected float _timeSpeaking;
        Animator _artAnimator;
        /// <summary>
        /// Holds a trigger asked for before the art Animator exists; only the latest request is
        /// kept, and it is cleared after firing on load.
        /// </summary>
        string _artAnimationOnLoad;

        /// <summary>
        /// True from Awake until the first SetUp call; ShouldReset also reports it.
        /// </summary>
        bool _firstSetup;

        /// <summary>
        /// These strings must match bool parameter names on the root Animator's controller.
        /// </summary>
        protected const string CITIZEN_SHOWING_CTA_STATE_NAME = "isShowingCTA";
        protected const string CITIZEN_WALKING_STATE_NAME = "isWalking";
        protected const string CITIZEN_SPEAKING_STATE_NAME = "isSpeaking";

        SpeechBubbleViewController _speechBubbleViewController;

        /// <summary>
        /// A fixed 45° yaw applied whenever a CTA is shown.
        /// </summary>
        static Quaternion ROTATION_FACING_CAMERA = Quaternion.Euler(new Vector3(0, 45, 0));

        ICitizenTextGenerator _citizenTextGenerator;

        /// <summary>
        /// Layer given to every object in the loaded art hierarchy.
        /// </summary>
        public static string kTrafficLayerName = "Traffic";

        CitizenMovementHandler _citizenMovementHandler;
        
        /// <summary>
        /// Size is fixed when Awake runs; only the centre follows the transform, so changing
        /// cameraCullingHeight later has no effect.
        /// </summary>
        protected Bounds _citizenBounds;
        
        public override Bounds VisibilityBounds { get { return _citizenBounds; } }

        protected override void HandleAwake()
        {
            base.HandleAwake();

            // Computed before SetUp applies scale, so the bounds size does not depend on scale.
            _citizenBounds = GetCitizenBounds();
            _firstSetup = true;
            _citizenMovementHandler = gameObject.GetComponent<CitizenMovementHandler>();
        }

        void Start()
        {
            // NavigateToCell is empty here, so this does something only in subclasses that
            // override it.
            NavigateToCell(null, null);
        }

        void Update()
        {
            HandleUpdate();
        }

        protected virtual void HandleUpdate()
        {
            _citizenBounds.center = transform.position;

            if (IsSpeaking())
            {
                _timeSpeaking += Time.deltaTime;

                // Speech ends on the first frame where the elapsed time reaches the duration; e.g.
                // a 3 s duration at 60 fps ends after about 180 frames.
                if (_timeSpeaking >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.CitizenSpeechDuration)
                {
                    StopSpeaking();
                }
            }
        }

        Bounds GetCitizenBounds()
        {
            return new Bounds(transform.position, new Vector3(VISIBLE_BOUNDS_SIZE, cameraCullingHeight, VISIBLE_BOUNDS_SIZE));
        }

        #region NPC Setup
        /// <summary>
        /// The first call does the heavy setup: scale, stored text generator and types, and an
        /// async art load. Later calls ignore every argument and never invoke the callback.
        /// </summary>
        public virtual void SetUp(string prefabName, CitizenArtType npcArtType, CitizenType citizenType, ICitizenTextGenerator citizenTextGenerator, Action<GameObject> callback = null)
        {
            // Citizens should only do their artPrefab setup and navigation the very first time they are referenced
            // All subsequent times should be much less heavy-handed, and just reactivation.
            if (_firstSetup)
            {
                // Apply any external transform adjustments to NPC root
                this.gameObject.transform.localScale = scale * this.gameObject.transform.localScale;

                _artPrefabLoader = gameObject.GetOrAddComponent<PrefabLoader>();
                _citizenTextGenerator = citizenTextGenerator;
                this.npcArtType = npcArtType;
                this.citizenType = citizenType;

                // With a null or empty prefabName no art is loaded, the callback never runs and
                // Animate keeps buffering.
                if (_artPrefabLoader != null && !string.IsNullOrEmpty(prefabName))
                {
                    // The lambda runs when the load finishes, which may be after this method has
                    // returned.
                    _artPrefabLoader.InstantiateObject(prefabName, (loadedGO) =>
                    {
                        loadedGO.SetLayerRecursively(kTrafficLayerName);

                        loadedGO.AddComponent<MeshMergeControllerBase>();

                        var renderers = loadedGO.GetComponentsInChildren<SkinnedMeshRenderer>();
                        foreach (var renderer in renderers)
                        {
                            // Marks each skinned renderer with the "IgnoreWorldBounds" tag.
                            renderer.tag = "IgnoreWorldBounds";
                        }

                        // This Animator sits on the loaded art and is separate from the root
                        // _animator that holds the state bools.
                        _artAnimator = loadedGO.GetOrAddComponent<Animator>();
                        
                        // Fires a trigger that Animate buffered while the art was still loading.
                        if (!String.IsNullOrEmpty(_artAnimationOnLoad))
                        {
                            _artAnimator.SetTrigger(_artAnimationOnLoad);
                            _artAnimationOnLoad = null;
                        }

                        if (callback != null)
                        {
                            callback(loadedGO);
                        }
                    }, null);
                }

                // Cleared as soon as the load is requested, not when it completes, so a SetUp that
                // arrives before the load finishes goes to the reactivation branch.
                _firstSetup = false;
            }
            else
            {
                // Reactivation path: Initialize, then navigation, then re-enabling the movement
                // handler that HandleDespawn disabled.
                Initialize();
                NavigateToCell(null, null);

                if (_citizenMovementHandler != null)
                {
                    _citizenMovementHandler.enabled = true;
                }
            }
        }


        /// <summary>
        /// NavigateToRandomPathableWaypoint casts _navigationHandler to this type, so that cast
        /// depends on this override supplying it.
        /// </summary>
        protected override NavigationHandler LoadNavigationHandler()
        {
            return new CitizenNavigationHandler(this);
        }

        /// <summary>
        /// Empty hook called from Start and on reactivation; the callbacks go unused here.
        /// </summary>
        virtual protected void NavigateToCell(Action<NPCWaypoint> pathFoundCallback, Action noPathFoundCallback)
        {
        }
        #endregion

        /// <summary>
        /// Forwards all three arguments to the nested handler through a cast.
        /// </summary>
        public void NavigateToRandomPathableWaypoint(NPCWaypoint[] waypointCandidates, NPCNavigationCallbacks callbacks, System.Collections.Generic.List<Vector3> blackList)
        {
            ((CitizenNavigationHandler)_navigationHandler).NavigateToRandomPathableWaypoint(waypointCandidates, callbacks, blackList);
        }

        /// <summary>
        /// Links each CitizenStateMachineBehaviour on the root Animator to this citizen, so
        /// animator state callbacks can reach it.
        /// </summary>
        protected override void SetupStateMachine()
        {
            _animator = gameObject.GetOrAddComponent<Animator>();
            var citizenStateMachines = _animator.GetBehaviours<CitizenStateMachineBehaviour>();
            foreach(var citizenSm in citizenStateMachines)
            {
                citizenSm.Citizen = this;
            }
        }

        private void CleanupStateMachine()
        {
            gameObject.RemoveComponent<Animator>();
        }

        #region Citizen Anim State Management
        /// <summary>
        /// Clears all three bools and then sets the requested one, so at most one state is on. If
        /// the Animator is missing or not initialized, the bools are left as they are but the
        /// colliders still switch.
        /// </summary>
        protected void SetAnimationState(string animationStateName)
        {
            if (_animator != null && _animator.isInitialized)
            {
                // clear out the other states
                _animator.SetBool(CITIZEN_SHOWING_CTA_STATE_NAME, false);
                _animator.SetBool(CITIZEN_WALKING_STATE_NAME, false);
                _animator.SetBool(CITIZEN_SPEAKING_STATE_NAME, false);

                // turn on just the animationStateName
                _animator.SetBool(animationStateName, true);
            }

            if(_colliderForWalker != null && _colliderForStandby != null)
            {
                _colliderForWalker.gameObject.SetActive(animationStateName == CITIZEN_WALKING_STATE_NAME);
                _colliderForStandby.gameObject.SetActive(animationStateName != CITIZEN_WALKING_STATE_NAME);
            }
        }

        /// <summary>
        /// Get Animation State (to determine what's active)
        /// </summary>
        /// <returns><c>true</c>, if animation state was gotten, <c>false</c> otherwise.</returns>
        /// <param name="animationStateName">Animation state name.</param>
        protected bool GetAnimationState(string animationStateName)
        {
            // Reports false while the Animator is missing or not initialized, so IsSpeaking is
            // false at that point too.
            if (_animator == null || !_animator.isInitialized)
            {
                return false;
            }
            return _animator.GetBool(animationStateName);
        }
        #endregion

        /// <summary>
        /// Adds the CTA component the first time, lets subclasses rewrite the state name, then
        /// turns the citizen to the fixed camera-facing rotation.
        /// </summary>
        public void ShowCTA(string ctaStateName, ICTATap del)
        {
            if (_cta == null)
            {
                _cta = gameObject.GetOrAddComponent<CTATappableBehaviour>();
            }

            ctaStateName = ProcessCTAStateName(ctaStateName);

            _cta.ShowTappableCTAForState(ctaStateName, del);
            transform.rotation = ROTATION_FACING_CAMERA;
        }

        protected virtual string ProcessCTAStateName(string ctaStateName)
        {
            return ctaStateName;
        }

        /// <summary>
        /// Requires an earlier ShowCTA call, because _cta is only created there.
        /// </summary>
        public virtual void HideCTA()
        {
            _cta.HideCTA();
        }

        // Citizen Speech
        public virtual void CTATapped(string ctaStateName)
        {
            // A tap on the CTA starts speech no matter which state name is passed in.
            Speak();
        }

        public void Speak()
        {
            // The timer is reset before the state is set, so HandleUpdate counts the new speech
            // from zero.
            _timeSpeaking = 0f;
            SetAnimationState(CITIZEN_SPEAKING_STATE_NAME);
        }

        public virtual void StopSpeaking()
        {
            // Ending speech goes back to walking, which also turns the walker collider back on.
            SetAnimationState(CITIZEN_WALKING_STATE_NAME);
        }

        public bool IsSpeaking()
        {
            return GetAnimationState(CITIZEN_SPEAKING_STATE_NAME);
        }

        #region Speech Bubble
        public void ShowSpeechBubble()
        {
            string citizenText = _citizenTextGenerator.GenerateText(this);
            // If the text is null or empty, no bubble is shown and any earlier controller stays
            // referenced.
            if (citizenText != null && citizenText.Length > 0)
            {
                // A new controller is made on every call; HideSpeechBubble hides only the most
                // recent one.
                _speechBubbleViewController = new SpeechBubbleViewController("CitizenText", this.transform, citizenText, this);
                SpeechBubbleViewController.Present(_speechBubbleViewController);
            }
        }

        public void HideSpeechBubble()
        {
            if (_speechBubbleViewController != null)
            {
                _speechBubbleViewController.HideView();
            }
        }

        public void SpeechBubbleTapped()
        {
            // A tap on the bubble ends speech early; it does nothing if the citizen is not
            // speaking.
            if (IsSpeaking())
            {
                StopSpeaking();
            }
        }
        #endregion

        /// <summary>
        /// Fires the trigger now if the art is loaded; otherwise it stores the name so the load
        /// callback can replay it.
        /// </summary>
        public void Animate(string animationName)
        {
            if (_artAnimator != null)
            {
                _artAnimator.SetTrigger(animationName);
            }
            else
            {
                _artAnimationOnLoad = animationName;
            }
        }

        /// <summary>
        /// True until the first SetUp, because _firstSetup is cleared only there.
        /// </summary>
        public override bool ShouldReset()
        {
            return _firstSetup;
        }
        
        /// <summary>
        /// Only stops movement; the reactivation branch of SetUp turns it back on.
        /// </summary>
        protected override void HandleDespawn()
        {
            if(_citizenMovementHandler != null)
            {
                _citizenMovementHandler.enabled = false;
            }
        }

        protected class CitizenNavigationHandler : NavigationHandler
        {
            /// <summary>
            /// Waypoints strictly closer than this are dropped; e.g. one 1.5 units away is skipped
            /// and one exactly 2.0 away is kept.
            /// </summary>
            public float minDistance = 2.0f;
            public CitizenNavigationHandler(NPC npc) : base(npc) { }

            public void NavigateToRandomPathableWaypoint(NPCWaypoint[] waypointCandidates, NPCNavigationCallbacks callbacks, System.Collections.Generic.List<Vector3> blackList = null)
            {
                // The candidate list comes from the manager's randomized road waypoints, so the
                // try order varies between calls.
                NPCWaypoint[] waypoints = NPCWaypointManager.GetRandomizedWaypointsOfType(NPCWaypointType.Road);
                System.Collections.Generic.List<NPCWaypoint> possibleWaypoints = new System.Collections.Generic.List<NPCWaypoint>();
                Vector3 currentPos = _npc.transform.position;

                for (int i = 0; i < waypoints.Length; i++)
                {
                    if (Vector3.Distance(waypoints[i].transform.position, currentPos) < minDistance)
                    {
                        continue;
                    }

                    possibleWaypoints.Add(waypoints[i]);
                }

                int firstIndex = 0;
                NavigateToFirstPathableWaypointRecursive(possibleWaypoints.ToArray(), firstIndex, callbacks, blackList);
            }

            private bool ListContainsPosition(System.Collections.Generic.List<Vector3> list, Vector3 position)
            {
                for(int i = 0; i < list.Count; i++)
                {
                    if(list[i].EqualsVector3(position))
                    {
                        return true;
                    }
                }

                return false;
            }

            /// <summary>
            /// Each step either skips a blacklisted candidate at once or requests a path. On
            /// success it reports PathFound and starts navigating; on failure it tries index + 1.
            /// PathNotFound fires once, when the list runs out, including when the list is empty.
            /// </summary>
            protected void NavigateToFirstPathableWaypointRecursive(NPCWaypoint[] waypointCandidates, int index, NPCNavigationCallbacks callbacks, System.Collections.Generic.List<Vector3> blackList = null)
            {
                // If we've reached the end of the list, no waypoint is pathable.
                if (index >= waypointCandidates.Length)
                {
                    callbacks.PathNotFound();
                    return;
                }

                NPCWaypoint waypoint = waypointCandidates[index];
                if (blackList != null && ListContainsPosition(blackList, waypoint.transform.position))
                {
                    // Blacklisted entries are skipped by a synchronous recursive call, so a long
                    // run of them adds stack depth.
                    NavigateToFirstPathableWaypointRecursive(waypointCandidates, index + 1, callbacks, blackList);
                    return;
                }

                _pathfindingAgent.RequestPathToPosition(
                    waypoint.transform.position,
                    (path) =>
                    {
                        // PathFound is reported before NavigateToWaypoint starts moving the
                        // citizen.
                        callbacks.PathFound(waypoint, path);
                        NavigateToWaypoint(waypoint, callbacks);
                    },
                    () =>
                    {
                        NavigateToFirstPathableWaypointRecursive(waypointCandidates, index + 1, callbacks, blackList);
                    }
                );
            }
        }
    }
}
