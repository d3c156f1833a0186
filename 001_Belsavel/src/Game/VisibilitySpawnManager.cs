using System.Collections.Generic;
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.CellBoard.NPCs;
using Belsavel.Core;

namespace Belsavel.Game
{
    /// <summary>
    /// Keeps things travelling the roads where the player can see them: it spawns one at a time on
    /// a connected road in view, up to a limit set by the size of the road network, and despawns
    /// those that leave the view.
    /// </summary>
    public class VisibilitySpawnManager<T> : ISpawnHandler<T> where T : class, ISpawnable
    {
        private const float kSpawnDelay = 0.5f;
        private const float kIdleDelay = 2f;

        private CameraFrustum _cameraFrustum;
        private List<Vector3> _spawnPoints = new List<Vector3>();
        private List<T> _spawned = new List<T>();
        private int _maxSpawnCount;

        public VisibilitySpawnManager(ISpawnFactory<T> spawnFactory, CameraFrustum cameraFrustum)
        {
            SpawnFactory = spawnFactory;
            _cameraFrustum = cameraFrustum;
            AppCell.CellConnectivityChanged += HandleCellConnectivityChanged;
        }

        public ISpawnFactory<T> SpawnFactory { get; set; }

        public void Unregister()
        {
            AppCell.CellConnectivityChanged -= HandleCellConnectivityChanged;
        }

        private void HandleCellConnectivityChanged(AppCell cell)
        {
            if (cell.IsRoad)
            {
                RecreateSpawnPoints();
            }
        }

        /// <summary>
        /// The largest count of the citizen spawn schedule whose road count the connected roads
        /// reach; none before any is reached or before the board and constants have arrived.
        /// </summary>
        public void CalculateMaxSpawnCount()
        {
            _maxSpawnCount = 0;
            if (!AppBoard.Instance.HasData() || !GameContextModel<AppConstantsMessage, AppConstants>.Instance.HasData())
            {
                return;
            }

            AppBoard.Instance.RecalculateNumOfRoadTiles();
            int roadTileCount = AppBoard.Instance.NumOfRoadTiles;
            foreach (SpawnLimitMessage spawnLimit in GameContextModel<AppConstantsMessage, AppConstants>.Instance.CitizenSpawnSchedule)
            {
                if (roadTileCount >= spawnLimit.minRoadTileCount && spawnLimit.maxSpawnCount > _maxSpawnCount)
                {
                    _maxSpawnCount = spawnLimit.maxSpawnCount;
                }
            }
        }

        /// <summary>
        /// Spawn points are the middles of the connected roads that are not four-way junctions.
        /// </summary>
        public void RecreateSpawnPoints()
        {
            _spawnPoints.Clear();
            foreach (Cell cell in CellRegistry.Instance.Cells)
            {
                AppCell appCell = cell as AppCell;
                if (appCell != null && appCell.IsRoad && appCell.IsRoadConnected && !appCell.IsFourWayJunctionRoad)
                {
                    _spawnPoints.Add(appCell.Position + new Vector3(0.5f, 0f, 0.5f));
                }
            }
            CalculateMaxSpawnCount();
        }

        public bool CanSpawn()
        {
            return _spawned.Count < _maxSpawnCount && VisibleSpawnPoints().Count > 0;
        }

        /// <summary>
        /// Spawns one at a random spawn point in view when there is room, and returns the seconds
        /// to wait before trying again: short after a spawn, longer otherwise.
        /// </summary>
        public float PassiveSpawn()
        {
            if (!CanSpawn())
            {
                return kIdleDelay;
            }

            List<Vector3> visibleSpawnPoints = VisibleSpawnPoints();
            SpawnFactory.Spawn(visibleSpawnPoints[Random.Range(0, visibleSpawnPoints.Count)], this);
            return kSpawnDelay;
        }

        /// <summary>
        /// Despawns what has left the view and may go.
        /// </summary>
        public void Update(float deltaTime)
        {
            for (int i = _spawned.Count - 1; i >= 0; i--)
            {
                T spawned = _spawned[i];
                if (!_cameraFrustum.IsVisible(spawned.VisibilityBounds.center) && spawned.CanDespawn())
                {
                    _spawned.RemoveAt(i);
                    SpawnFactory.Despawn(spawned);
                }
            }
        }

        public void DespawnAllSpawns()
        {
            foreach (T spawned in _spawned.ToArray())
            {
                SpawnFactory.Despawn(spawned);
            }
            _spawned.Clear();
        }

        public void DestroyAllSpawns()
        {
            foreach (T spawned in _spawned.ToArray())
            {
                SpawnFactory.DestroySpawn(spawned);
            }
            _spawned.Clear();
        }

        public void OnSpawned(T entity)
        {
            _spawned.Add(entity);
        }

        public bool ShouldReset(T entity)
        {
            return true;
        }

        private List<Vector3> VisibleSpawnPoints()
        {
            return _spawnPoints.FindAll(_cameraFrustum.IsVisible);
        }
    }
}
