/*
 * Owns the regular, transient and timed-order citizen spawners, builds them in Awake from one
 * PrefabLoader and the CitizenTextGenerator singleton, and keeps the regular spawner in step with
 * the game. Start builds spawn points and starts an endless spawn loop, and Update ticks the
 * spawner each frame. Game-context and game-mode events decide when citizens are wiped and spawn
 * points rebuilt; after a board change the rebuild waits for the road connectivity check.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.CellBoard;
using Belsavel.GameModes;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Game
{
    public class CitizenManager : Singleton<CitizenManager>
    {
        [SerializeField] private PrefabLoader _artPrefabLoader;
        private VisibilitySpawnManager<RegularCitizenBehaviour> _spawnManager;
        private Belsavel.Core.CameraFrustum _cameraFrustum;
        private TransientCitizenManager _transientManager;
        private TimedOrderCitizenManager _timedOrderManager;

        public VisibilitySpawnManager<RegularCitizenBehaviour> SpawnManager
        {
            get
            {
                return _spawnManager;
            }
        }

        public Belsavel.Game.TransientCitizenManager TransientCitizens
        {
            get
            {
                return _transientManager;
            }
        }
        public Belsavel.Game.TimedOrderCitizenManager TimedOrderCitizens
        {
            get
            {
                return _timedOrderManager;
            }
        }

        public bool IsSubscribed { get; set; }

        /// <summary>
        /// Managers are built here so they exist before Start or any event handler uses them; the
        /// main camera gets a frustum component if it lacks one.
        /// </summary>
        private void Awake()
        {
            var prefabLoader = gameObject.GetOrAddComponent<PrefabLoader>();

            if (_cameraFrustum == null)
            {
                var mainCamera = UnityEngine.Camera.main;
                _cameraFrustum = mainCamera.gameObject.GetOrAddComponent<Belsavel.Core.CameraFrustum>();
            }

            _spawnManager = new VisibilitySpawnManager<RegularCitizenBehaviour>(new RegularCitizenFactory(prefabLoader, CitizenTextGenerator.Instance), _cameraFrustum);
            _transientManager = new TransientCitizenManager(new TransientCitizenFactory(prefabLoader, CitizenTextGenerator.Instance));
            _timedOrderManager = new TimedOrderCitizenManager(new TimedOrderCitizenFactory(prefabLoader, CitizenTextGenerator.Instance));

            RegisterForEvents();
        }

        /// <summary>
        /// The road-connectivity handler is removed too, in case a board change subscribed it and
        /// the check never finished; removing a handler that is not subscribed does nothing.
        /// </summary>
        protected override void OnDestroy()
        {
            _spawnManager.Unregister();
            _transientManager.Unregister();
            _timedOrderManager.Unregister();
            UnregisterForEvents();
            base.OnDestroy();
        }

        private void Start()
        {
            _spawnManager.RecreateSpawnPoints();
            StartCoroutine(PassiveSpawn());
        }

        private void Update()
        {
            _spawnManager.Update(Time.deltaTime);
        }

        /// <summary>
        /// Each pass spawns and then waits the number of seconds the spawn manager returns, so the
        /// manager sets the spawn rate; Unity stops the loop when this object is destroyed.
        /// </summary>
        private IEnumerator PassiveSpawn()
        {
            while (true)
            {
                yield return new WaitForSeconds(_spawnManager.PassiveSpawn());
            }
        }

        // ==================================================================================================
        #region Event Handlers.
        private void RegisterForEvents()
        {
            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
            GameMode.DidEnterGameModeEvent += HandleDidEnterGameModeEvent;
        }

        private void UnregisterForEvents()
        {
            GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
            RoadConnectivity.RoadConnectivityCheckFinishedEvent -= HandleRoadConnectivityCheckFinishedEvent;
            GameMode.DidEnterGameModeEvent -= HandleDidEnterGameModeEvent;
        }

        /// <summary>
        /// Edit mode only clears existing citizens; any other mode rebuilds the spawn points.
        /// </summary>
        private void HandleDidEnterGameModeEvent(Type gameMode)
        {
            if (AppGameModeChangeListener.IsEditMode(gameMode))
            {
                Reset();
                return;
            }

            _spawnManager.RecreateSpawnPoints();
        }

        private void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            // There is no return here, so an update carrying both keys also reaches the Board
            // check.
            if (updatedKeys.ContainsKey("AppConstants"))
            {
                _spawnManager.CalculateMaxSpawnCount();
            }

            if (updatedKeys.ContainsKey("Board"))
            {
                Reset();
                // Spawn points depend on road connectivity, so the rebuild waits for the check to
                // finish; the handler removes itself after running.
                RoadConnectivity.RoadConnectivityCheckFinishedEvent += HandleRoadConnectivityCheckFinishedEvent;
                return;
            }
        }

        private void HandleRoadConnectivityCheckFinishedEvent()
        {
            _spawnManager.RecreateSpawnPoints();
            RoadConnectivity.RoadConnectivityCheckFinishedEvent -= HandleRoadConnectivityCheckFinishedEvent;
        }
        #endregion
        // ==================================================================================================
        #region helper.

        private void Reset()
        {
            _spawnManager.DestroyAllSpawns();
        }
        #endregion

        /// <summary>
        /// True only when citizens are enabled in the app constants and the spawn manager has room.
        /// </summary>
        public bool CanSpawnCitizen()
        {
            return GameContextModel<AppConstantsMessage, AppConstants>.Instance.CitizenEnabled && _spawnManager.CanSpawn();
        }
    }
}
