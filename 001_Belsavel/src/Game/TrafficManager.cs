/*
 * Runs ambient vehicle traffic through a VisibilitySpawnManager tied to the main camera's frustum.
 * Setup builds the spawner in Awake. Start builds spawn points and begins a coroutine that spawns
 * passively on a self-timed interval. Every frame, Update advances the spawner by the frame's
 * elapsed time. Game mode changes and game context updates tear down or rebuild spawns. A board
 * update destroys all spawns and rebuilds the spawn points only after the next road connectivity
 * check finishes.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.GameModes;
using Belsavel.Core.GameContext;

namespace Belsavel.Game
{
	public class TrafficManager : Singleton<TrafficManager>
	{
		const string TRAFFIC_SPAWN_POINT_PREFAB_NAME = "TrafficSpawnPoint";
		public VisibilitySpawnManager<Vehicle> SpawnManager { get { return _spawnManager; } }
		public bool IsSubscribed { get; set; }

		private VisibilitySpawnManager<Vehicle> _spawnManager;
		private CameraFrustum _cameraFrustum;

		void Awake() {
			Setup();
			RegisterForEvents();
		}

		protected override void OnDestroy() {
			_spawnManager.Unregister();
			UnregisterForEvents();
			base.OnDestroy();
		}

		private void Setup() {
			var prefabLoader = gameObject.GetOrAddComponent<PrefabLoader>();
		
			// Reuses or adds a single CameraFrustum component on the main camera.
			if(_cameraFrustum == null) {
				var camera = UnityEngine.Camera.main;
				_cameraFrustum = camera.gameObject.GetOrAddComponent<CameraFrustum>();
			}

			VehicleFactory factory = new VehicleFactory(prefabLoader);
			_spawnManager = new VisibilitySpawnManager<Vehicle>(factory, _cameraFrustum);
		}

		void Start()
		{
			_spawnManager.RecreateSpawnPoints();
			StartCoroutine(PassiveSpawn());
		}

		void Update()
		{
			_spawnManager.Update(UnityEngine.Time.deltaTime);
		}

		System.Collections.IEnumerator PassiveSpawn() {
			while (true){
				// Each PassiveSpawn call returns the delay in seconds before the next call.
				yield return new UnityEngine.WaitForSeconds(_spawnManager.PassiveSpawn());
			}
		}

		// event listeners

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

		private void HandleDidEnterGameModeEvent(System.Type gameMode) 
		{
			// Edit mode despawns all vehicles, and leaving edit mode rebuilds the spawn points.
			if (AppGameModeChangeListener.IsEditMode(gameMode))
			{
				_spawnManager.DespawnAllSpawns();
			}
			else 
			{
				_spawnManager.RecreateSpawnPoints();
			}
		}

		private void HandleOnGameContextUpdated(System.Collections.Generic.Dictionary<string, object> updatedKeys) {
			if(updatedKeys.ContainsKey("AppConstants")) {
				// A change to the constants recalculates the maximum spawn count without touching
				// existing spawns.
				_spawnManager.CalculateMaxSpawnCount();
			}

			if(updatedKeys.ContainsKey("Board")) {
				Reset();
				// Spawn points depend on road connectivity, so rebuilding waits for the
				// connectivity check.
				RoadConnectivity.RoadConnectivityCheckFinishedEvent += HandleRoadConnectivityCheckFinishedEvent;
			}
		}

		void HandleRoadConnectivityCheckFinishedEvent() {
			_spawnManager.RecreateSpawnPoints();
			// One-shot handler: it unsubscribes itself, so each board update triggers only one
			// rebuild.
			RoadConnectivity.RoadConnectivityCheckFinishedEvent -= HandleRoadConnectivityCheckFinishedEvent;
		}

		public bool IsEligibleForSpawnPoint(AppCell cell) {
			// Four-way junctions are excluded even when the road is connected.
			return cell.IsRoad && cell.IsRoadConnected && !cell.IsFourWayJunctionRoad;
		}

		private void Reset() {
			_spawnManager.DestroyAllSpawns();
		}

		public bool CanSpawnVehicle() {
			// Spawning also requires the citizen flag in the app constants, whatever the spawner's
			// own limits.
			return GameContextModel<AppConstantsMessage, AppConstants>.Instance.CitizenEnabled && _spawnManager.CanSpawn();
		}
	}
}
