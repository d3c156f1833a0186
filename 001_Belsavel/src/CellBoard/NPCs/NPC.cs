/*
 * Base component for board characters. On Awake it builds a navigation handler, links the
 * animator's NPC state behaviours to itself and subscribes to board cell moves, then raises static
 * lifecycle events. Movement requests go through the nested NavigationHandler: it asks a
 * PathfindingAgent for a path, records progress in a WaypointTracker that notifies the waypoints,
 * and hands the path to a movement component. Results return to callers through
 * NPCNavigationCallbacks and to listeners through the instance navigation events. DestroyNPC is
 * guarded so that explicit calls and Unity's OnDestroy run the teardown once, while Despawn only
 * resets navigation and unsubscribes.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.GameModes;

namespace Belsavel.CellBoard.NPCs
{
[RequireComponent(typeof(Animator))]
public abstract class NPC : MonoBehaviour, ISpawnable
{
    // events
    public delegate void NPCCallback( NPC sender );
    public delegate void NPCNavigationCallback( NPC sender, NPCWaypoint waypoint );
    /// <summary>
    /// Static events fire for every NPC, and the instance events below fire only for this NPC. Each
    /// one starts with an empty delegate, so raising it needs no null check.
    /// </summary>
    public static event NPCCallback GameObjectAwokenEvent = delegate(NPC a){};
    public static event NPCCallback GameObjectDestroyedEvent = delegate(NPC a){};
    public event NPCCallback NPCDestroyedInstanceEvent = delegate(NPC a){};
    /// <summary>
    /// Raised by WaypointTracker when this NPC starts toward a waypoint.
    /// NPCNavigationListenerStateMachineBehaviour turns this and the other navigation events into
    /// animator parameters.
    /// </summary>
    public event NPCNavigationCallback NPCHeadingToWaypoint = delegate(NPC a, NPCWaypoint b){};
    public event NPCNavigationCallback NPCFoundNoPathToWaypoint = delegate(NPC a, NPCWaypoint b){};
    public event NPCNavigationCallback NPCArrivedToWaypoint = delegate(NPC a, NPCWaypoint b){};
    public static event NPCCallback NPCInitialized = delegate(NPC a){};
    public static event NPCCallback NPCDeSpawned = delegate(NPC a){};

    // properties
    public NPCWaypoint CurrentWaypoint
    {
        get
        {
            // Null while the NPC is heading somewhere and after navigation is reset. It is set
            // only once the NPC arrives.
            return _navigationHandler.CurrentWaypoint;
        }
    }
    public virtual Bounds VisibilityBounds
    {
        get
        {
            // A unit cube centred on the NPC's position. Subclasses override it for larger or
            // offset bodies.
            return new Bounds( gameObject.transform.position, new Vector3( 1.0f, 1.0f, 1.0f ) );
        }
    }

    // fields
    protected Animator _animator;
    protected NavigationHandler _navigationHandler;
    /// <summary>
    /// Set on the first DestroyNPC call, so later calls, including the one from OnDestroy, return
    /// early.
    /// </summary>
    private bool _isDestroyed;

    // methods
    protected void Awake()
    {
        // The handler is built before Initialize, so subclass hooks and listeners reacting to the
        // events below already find navigation usable. Overriding LoadNavigationHandler swaps in a
        // handler subclass.
        _navigationHandler = LoadNavigationHandler();
        Initialize();

        GameObjectAwokenEvent( this );

        // Runs last, after the state machine is linked and every awake event has fired.
        HandleAwake();
    }

    protected virtual void HandleAwake()
    {
    }

    protected virtual NavigationHandler LoadNavigationHandler()
    {
        return new NavigationHandler( this );
    }

    private void DespawnNPC()
    {
        if ( _navigationHandler != null )
        {
            // we call this here because it needs to happen regardless of whether the object is destroyed or despawned
            _navigationHandler.Reset();
        }

        HandleDespawn();

        NPCDeSpawned( this );

        // Nothing in this class re-subscribes except Initialize, so after a plain Despawn the NPC
        // no longer reacts to cell moves.
        BoardManager.OnCellTransformDidChange -= HandleOnCellTransformChanged;
    }

    protected virtual void HandleDespawn()
    {
    }

    public void DestroyNPC()
    {
        if ( _isDestroyed )
        {
            return;
        }
        // The flag is set before any work, so the OnDestroy that follows Destroy(gameObject), and
        // any re-entrant call from an event handler, returns at once.
        _isDestroyed = true;

        // Despawn work runs first, so NPCDeSpawned fires before the two destroyed events.
        DespawnNPC();

        GameObjectDestroyedEvent( this );
        NPCDestroyedInstanceEvent( this );

        HandleNPCDestroy();

        Destroy( gameObject );
    }

    protected virtual void HandleNPCDestroy()
    {
    }

    /// <summary>
    /// Unity calls this when the object is destroyed, so DestroyNPC can be called twice (once explicitly,
    /// once here); the repeat call returns without doing anything.
    /// </summary>
    void OnDestroy()
    {
        DestroyNPC();
        // Runs after DestroyNPC, so HandleNPCDestroy overrides can still reach the Animator.
        CleanupStateMachine();
    }

    protected void Initialize()
    {
        // The behaviours are linked before NPCInitialized fires, so their NPC property is already
        // set when any listener reacts.
        SetupStateMachine();

        NPCInitialized( this );

        BoardManager.OnCellTransformDidChange += HandleOnCellTransformChanged;
    }

    protected virtual void SetupStateMachine()
    {
        _animator = gameObject.GetOrAddComponent<Animator>();

        if ( _animator == null )
        {
            return;
        }

        // Every NPCStateMachineBehaviour on the controller gets this NPC. Without this step their
        // NPC property stays null, and calls such as NPC.DestroyNPC() throw.
        NPCStateMachineBehaviour[] behaviours = _animator.GetBehaviours<NPCStateMachineBehaviour>();

        foreach ( NPCStateMachineBehaviour behaviour in behaviours )
        {
            behaviour.NPC = this;
        }
    }

    void CleanupStateMachine()
    {
        gameObject.RemoveComponent<Animator>();
    }

    public void NavigateToWaypoint( NPCWaypoint waypoint, NPCNavigationCallbacks callbacks )
    {
        _navigationHandler.NavigateToWaypoint( waypoint, callbacks );
    }

    public void NavigateToWaypointWithoutPathFinding( NPCWaypoint waypoint, NPCNavigationCallbacks callbacks )
    {
        _navigationHandler.NavigateToWaypointWithoutPathFinding( waypoint, callbacks );
    }

    public void PauseNavigation()
    {
        _navigationHandler.PauseNavigation();
    }

    public void ResumeNavigation()
    {
        _navigationHandler.ResumeNavigation();
    }

    public virtual void RestartNavigation()
    {
        _navigationHandler.RestartNavigation();
    }

    public void StopNavigation()
    {
        _navigationHandler.StopNavigation();
    }

    public bool IsRequestingPath()
    {
        return _navigationHandler.IsRequestingPath();
    }

    public void NavigateToFirstPathableWaypoint( NPCWaypoint[] waypointCandidates, NPCNavigationCallbacks callbacks )
    {
        _navigationHandler.NavigateToFirstPathableWaypoint( waypointCandidates, callbacks );
    }

    private void HandleOnCellTransformChanged( Cell cell, TransformData fromTransform, TransformData toTransform)
    {
        // Only a cell whose new placement contains the NPC's position matters. For example, a cell
        // moved onto the tile where the NPC stands triggers the hook, which by default destroys
        // the NPC.
        if ( cell.ContainsPoint( transform.position ) )
        {
            HandleCellPlacedOnTopOfNPC( cell );
        }
    }

    #region ISpawnable implementation

    public virtual bool ShouldReset()
    {
        return true;
    }

    public virtual bool CanDespawn()
    {
        return true;
    }

    /// <summary>
    /// Despawn keeps the GameObject alive and only resets navigation and unsubscribes. Destroy runs
    /// the full DestroyNPC teardown.
    /// </summary>
    public void Despawn()
    {
        DespawnNPC();
    }

    public void Destroy()
    {
        DestroyNPC();
    }

    #endregion

    protected virtual void HandleCellPlacedOnTopOfNPC( Cell cell )
    {
        DestroyNPC();
    }

    #region nested navigation handler class

    /// <summary>
    /// Keeps at most one of its two slots filled: _nextWaypoint while the NPC travels and
    /// _currentWaypoint after it arrives. It tells each waypoint when the NPC starts heading to it,
    /// stops heading to it, arrives at it or leaves it.
    /// </summary>
    protected class WaypointTracker
    {
        [SerializeField]
        private NPCWaypoint _currentWaypoint;
        public NPCWaypoint CurrentWaypoint
        {
            get
            {
                return _currentWaypoint;
            }
        }

        [SerializeField]
        private NPCWaypoint _nextWaypoint;
        public NPCWaypoint NextWaypoint
        {
            get
            {
                return _nextWaypoint;
            }
        }

        private NPC _npc;

        public WaypointTracker( NPC npc )
        {
            _npc = npc;
        }

        public void AdvanceToWaypoint( NPCWaypoint waypoint )
        {
            // A null waypoint leaves the tracker untouched and fires nothing.
            if ( _npc == null || waypoint == null )
            {
                return;
            }

            // Both old slots are released before the new target is claimed. For example, sitting
            // at A and advancing to B calls A.OnNPCLeftMe, then B.OnNPCHeadingToMe, then raises
            // NPCHeadingToWaypoint.
            if ( _nextWaypoint != null )
            {
                _nextWaypoint.OnNPCStoppedHeadingToMe( _npc );
            }

            if ( _currentWaypoint != null )
            {
                _currentWaypoint.OnNPCLeftMe( _npc );
            }

            _currentWaypoint = null;
            _nextWaypoint = waypoint;

            waypoint.OnNPCHeadingToMe( _npc );

            _npc.NPCHeadingToWaypoint( _npc, waypoint );
        }

        public void ArrivedToWaypoint( NPCWaypoint waypoint )
        {
            // Moves the waypoint from the next slot into the current slot. The waypoint is
            // notified before the NPC event is raised.
            _currentWaypoint = waypoint;
            _nextWaypoint = null;

            waypoint.OnNPCArrivedToMe( _npc );

            _npc.NPCArrivedToWaypoint( _npc, waypoint );
        }

        /// <summary>
        /// Releases both waypoints and nulls the fields, so the CurrentWaypoint property
        /// is null after a reset.
        /// </summary>
        public void Clear()
        {
            if ( _nextWaypoint != null )
            {
                _nextWaypoint.OnNPCStoppedHeadingToMe( _npc );
            }

            if ( _currentWaypoint != null )
            {
                _currentWaypoint.OnNPCLeftMe( _npc );
            }

            _currentWaypoint = null;
            _nextWaypoint = null;
        }
    }

    /// <summary>
    /// Owns one NPC's navigation state: the target waypoint, the caller's callbacks and a request
    /// counter. It routes the pathfinding agent's results into the tracker and the movement
    /// component.
    /// </summary>
    protected class NavigationHandler
    {
        protected NPC _npc;
        protected WaypointTracker _waypointTracker;
        protected PathfindingAgent _pathfindingAgent;
        protected INPCMovementHandler _movementHandler;

        protected NPCWaypoint _targetWaypoint;
        /// <summary>
        /// Starts as a no-op set, so a Reset or RestartNavigation before any request calls only
        /// harmless delegates.
        /// </summary>
        protected NPCNavigationCallbacks _navigationCallbacks = new NPCNavigationCallbacks();
        /// <summary>
        /// Incremented by each NavigateToWaypoint and NavigateToWaypointWithoutPathFinding call,
        /// and a path result is applied only if its captured id still matches. For example, with
        /// request 3 pending, a direct move bumps the counter to 4, so the late result for 3 is
        /// ignored.
        /// </summary>
        private int _pathRequestId;

        public NPCWaypoint CurrentWaypoint
        {
            get
            {
                if ( _waypointTracker == null )
                {
                    return null;
                }

                return _waypointTracker.CurrentWaypoint;
            }
        }

        public NavigationHandler( NPC npc )
        {
            _npc = npc;

            _waypointTracker = new WaypointTracker( _npc );
            // An existing movement component is reused, and a TopDownMovementHandler is added only
            // if none exists.
            _movementHandler = _npc.gameObject.GetComponent<INPCMovementHandler>();

            if ( _movementHandler == null )
            {
                _movementHandler = _npc.gameObject.AddComponent<TopDownMovementHandler>();
            }

            _pathfindingAgent = _npc.gameObject.GetOrAddComponent<PathfindingAgent>();

            _movementHandler.WillArriveToDestination += HandleWillArriveToDestination;
        }

        ~NavigationHandler()
        {
            _movementHandler.WillArriveToDestination -= HandleWillArriveToDestination;
        }

        public void Reset()
        {
            // _navigationCallbacks holds the object the caller passed in, so this empties that
            // object's delegates. A caller that reuses it after a failure or a stop gets no
            // further calls.
            _navigationCallbacks.Reset();
            _waypointTracker.Clear();
            _movementHandler.Reset();

            _targetWaypoint = null;
        }

        public void NavigateToWaypoint( NPCWaypoint waypoint, NPCNavigationCallbacks callbacks )
        {
            // Callbacks and target are stored first, so the null case below can report through
            // them and Reset can then clear them.
            _navigationCallbacks = callbacks;
            _targetWaypoint = waypoint;

            if ( waypoint == null )
            {
                _navigationCallbacks.PathNotFound();
                _npc.NPCFoundNoPathToWaypoint( _npc, waypoint );

                Reset();
                return;
            }

            // Result arrives later through HandlePathCalculated or HandlePathNotFound; a result
            // from a request superseded by a newer one is dropped.
            int requestId = ++_pathRequestId;
            _pathfindingAgent.RequestPathToPosition( waypoint.transform.position,
                delegate( Vector3[] path ) { if ( requestId == _pathRequestId ) { HandlePathCalculated( path ); } },
                delegate() { if ( requestId == _pathRequestId ) { HandlePathNotFound(); } } );
        }

        /// <summary>
        /// A Reset after the request was sent nulls _targetWaypoint, so a result arriving later is
        /// dropped here. The order is: the tracker raises NPCHeadingToWaypoint, then the caller's
        /// PathFound runs, then movement starts with arrival routed to HandleArrivedToDestination.
        /// </summary>
        private void HandlePathCalculated( Vector3[] path )
        {
            if ( _targetWaypoint != null )
            {
                _waypointTracker.AdvanceToWaypoint( _targetWaypoint );

                _navigationCallbacks.PathFound( _targetWaypoint, path );

                _movementHandler.MoveAlongPath( path, HandleArrivedToDestination );
            }
        }

        /// <summary>
        /// Raises the NPC event before the caller's callback. Reset then clears the target, the
        /// tracker and the movement.
        /// </summary>
        private void HandlePathNotFound()
        {
            if ( _navigationCallbacks == null || _npc == null )
            {
                return;
            }

            _npc.NPCFoundNoPathToWaypoint( _npc, _targetWaypoint );

            _navigationCallbacks.PathNotFound();

            Reset();
        }

        /// <summary>
        /// _targetWaypoint is kept after arrival, so a later RestartNavigation paths to the same
        /// waypoint again.
        /// </summary>
        private void HandleArrivedToDestination()
        {
            _waypointTracker.ArrivedToWaypoint( _targetWaypoint );

            _navigationCallbacks.ArrivedToDestination( _targetWaypoint );
        }

        public void NavigateToWaypointWithoutPathFinding( NPCWaypoint waypoint, NPCNavigationCallbacks callbacks )
        {
            // Bumping the counter discards any pending path result from an earlier
            // NavigateToWaypoint.
            _pathRequestId++;
            _navigationCallbacks = callbacks;
            _targetWaypoint = waypoint;

            if ( waypoint == null )
            {
                _navigationCallbacks.PathNotFound();
                _npc.NPCFoundNoPathToWaypoint( _npc, waypoint );

                Reset();
                return;
            }

            // A waypoint inside a cell is refused without trying a path.
            if ( waypoint.IsInsideCell() )
            {
                _navigationCallbacks.PathNotFound();
                _npc.NPCFoundNoPathToWaypoint( _npc, waypoint );

                Reset();
                return;
            }

            // The path is a straight two-point line from the current position to the waypoint,
            // with no obstacle check. Unlike NavigateToWaypoint, this raises no PathFound
            // callback.
            Vector3[] path = new Vector3[] { _npc.transform.position, waypoint.transform.position };

            _waypointTracker.AdvanceToWaypoint( waypoint );

            _movementHandler.MoveAlongPath( path, HandleArrivedToDestination );
        }

        public void PauseNavigation()
        {
            _movementHandler.PauseMovement();
        }

        public void ResumeNavigation()
        {
            _movementHandler.ResumeMovement();
        }

        public virtual void RestartNavigation()
        {
            // Movement is reset and resumed in both branches, so a paused NPC moves again. With no
            // target only PathNotFound is reported; otherwise a fresh path to the same target is
            // requested with the same callbacks.
            if ( _targetWaypoint == null )
            {
                _movementHandler.Reset();
                _movementHandler.ResumeMovement();
                _navigationCallbacks.PathNotFound();

                return;
            }

            _movementHandler.Reset();
            _movementHandler.ResumeMovement();
            NavigateToWaypoint( _targetWaypoint, _navigationCallbacks );
        }

        /// <summary>
        /// Stopping raises no callback or event. Reset nulls the target, so a pending path that is
        /// found later is ignored by HandlePathCalculated.
        /// </summary>
        public void StopNavigation()
        {
            Reset();
        }

        public bool IsRequestingPath()
        {
            return _pathfindingAgent.IsRequestingPath();
        }

        /// <summary>
        /// Forwarded from the movement component's WillArriveToDestination, so the target waypoint
        /// hears of the arrival ahead of time.
        /// </summary>
        private void HandleWillArriveToDestination()
        {
            if ( _targetWaypoint == null )
            {
                return;
            }

            _targetWaypoint.OnNPCWillArriveToMe( _npc );
        }

        // logic

        public void NavigateToFirstPathableWaypoint( NPCWaypoint[] waypointCandidates, NPCNavigationCallbacks callbacks )
        {
            int index = 0;

            NavigateToFirstPathableWaypointRecursive( waypointCandidates, index, callbacks );
        }

        /// <summary>
        /// Tries candidates in array order, one request at a time, and each failure moves on to the
        /// next index. For [A, B, C], if A fails and B succeeds, PathFound(B) is called and
        /// NavigateToWaypoint(B) then issues its own request with the same callbacks. If all three
        /// fail, index 3 reaches the end and PathNotFound is called; an empty array reports it at
        /// once. These requests do not use _pathRequestId, and this failure raises no
        /// NPCFoundNoPathToWaypoint and does no Reset.
        /// </summary>
        private void NavigateToFirstPathableWaypointRecursive( NPCWaypoint[] waypointCandidates, int index, NPCNavigationCallbacks callbacks )
        {
            if ( index >= waypointCandidates.Length )
            {
                callbacks.PathNotFound();
                return;
            }

            NPCWaypoint waypoint = waypointCandidates[ index ];

            _pathfindingAgent.RequestPathToPosition( waypoint.transform.position,
                delegate( Vector3[] path )
                {
                    callbacks.PathFound( waypoint, path );

                    NavigateToWaypoint( waypoint, callbacks );
                },
                delegate()
                {
                    NavigateToFirstPathableWaypointRecursive( waypointCandidates, index + 1, callbacks );
                } );
        }
    }

    #endregion
}
}
