/*
 * Creates transient citizens beside the board cell under a reward position and recycles them
 * through an object pool. Spawn looks up that cell, chooses a point with
 * SpawnPositionFromRewardPosition, loads the wrapper prefab, and in the loader callback sets up
 * the behaviour, records the cell's item id and passes the citizen to the handler. Candidate
 * points come from adjacent road cells and free positions. AddToFreePositions sorts them into two
 * groups by the side of the cell they touch, and the groups are tried in a fixed order with a
 * corner fallback. Despawn returns the GameObject to the pool, while DestroySpawn destroys it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Belsavel.CellBoard.NPCs;
using Belsavel.Core;
using Belsavel.CellBoard;

namespace Belsavel.Game 
{
    public class TransientCitizenFactory : ISpawnFactory<TransientCitizenBehaviour>
    {
        private System.Random _random = new System.Random();
        private PrefabLoader _prefabLoader;
        private ICitizenTextGenerator _citizenTextGenerator;
		/// <summary>
		/// The same name is used to load the prefab and to key it in the pool, so pooled objects
		/// match later loads.
		/// </summary>
		private const string _npcPrefabName          = "TransientCitizenWrapperPrefab";
        /// <summary>
        /// Passed to the pool as the limit for this prefab name on each Despawn.
        /// </summary>
        private const int OBJECT_POOL_LIMIT = 10;
        /// <summary>
        /// Distance by which spawn points are moved from a neighbouring tile's origin toward the
        /// cell, and from the cell's far corner in the fallback.
        /// </summary>
        private const float kRoadOffset = 0.4f;

        public TransientCitizenFactory(PrefabLoader prefabLoader, ICitizenTextGenerator citizenTextGenerator)
        {
            _prefabLoader = prefabLoader;
            _citizenTextGenerator = citizenTextGenerator;
            // The loader's pool key must equal the key Despawn uses, so that despawned citizens
            // can be found again on the next load.
            _prefabLoader.ObjectPoolKey = "nondis";
        }

        public void Spawn(Vector3 position, ISpawnHandler<TransientCitizenBehaviour> handler)
        {
            // The cell may be null, for example when no cell lies at the position; both the spawn
            // point and the item id handle that case.
            Cell spawnCell = BoardManager.Instance.GetCellAtPosition(position);
            Vector3 spawnPosition = SpawnPositionFromRewardPosition(spawnCell, position);
            string[] artPrefabNameArray = GameContextModel<AppConstantsMessage, AppConstants>.Instance.CitizenArtPrefabNameDict.GetValueOrDefault((int)CitizenArtType.RegularCitizen);
            string artPrefabName = artPrefabNameArray.Random();
            _prefabLoader.InstantiateObject(_npcPrefabName, delegate(GameObject newObj) {
                newObj.transform.position = spawnPosition;
                
                int itemId = 0;
                if (spawnCell != null) {
                    itemId = spawnCell.ItemId;
                }
                
                // GetOrAddComponent reuses a behaviour on a pooled object, and SetUp resets its
                // timer, flag and reward list.
                TransientCitizenBehaviour citizen = newObj.GetOrAddComponent<TransientCitizenBehaviour>();
                citizen.SetUp(artPrefabName, CitizenArtType.RegularCitizen, CitizenType.TransientCitizen, _citizenTextGenerator);
                // Set after SetUp, so ItemId reads the spawn cell's item from here on.
                citizen.SpawnCellItemId = itemId;
                handler.OnSpawned(citizen);
            });
        }

        public void Despawn(TransientCitizenBehaviour entity) 
        {
            // The citizen is despawned before its object goes to the pool, so HandleDespawn has
            // restored any pending display values by then.
            entity.Despawn();

            // store underlying gameObject in object pool instead of destroying it
            IObjectPool op = ObjectPoolFactory.GetObjectPool("nondis");
            op.AddObject(entity.gameObject, _npcPrefabName, OBJECT_POOL_LIMIT);
        }

        public void DestroySpawn(TransientCitizenBehaviour entity) 
        {
            entity.Destroy();
        }

        Vector3 SpawnPositionFromRewardPosition(Cell cell, Vector3 rewardPosition)
        {
            if (cell == null) {
                // Without a cell, the citizen spawns exactly at the reward position.
                return rewardPosition;
            }

            // Grid y maps to world z: the board lies on the x/z plane, and the cell covers min to
            // min plus Size on each axis.
            Vector3 cellMinPosition = new Vector3(cell.GridPosition.x, 0, (float)cell.GridPosition.y);
            Vector3 cellMaxPosition = new Vector3(cellMinPosition.x + cell.Size.x, 0, cellMinPosition.z + cell.Size.y);            
            Vector3[] freePositions = BoardManager.Instance.GetFreePositionsAdjacentToCell(cell, 0);
            Cell[] surroundingCells = BoardManager.Instance.GetCellsAdjacentToCell(cell);

            List<Vector3> topFreePositions = new List<Vector3>();
            List<Vector3> bottomFreePositions = new List<Vector3>();

            List<Vector3> topRoadPositions = new List<Vector3>();
            List<Vector3> bottomRoadPositions = new List<Vector3>();

            // find all roads directly surrounding this cell
            for (int i = 0; i < surroundingCells.Length; i ++) {
                AppCell cell2 = surroundingCells[i] as AppCell;
                
                // Only neighbouring cells marked as road give road candidates; other neighbours
                // are used only through the free positions.
                if (cell2.IsRoad) {
                    AddToFreePositions(bottomRoadPositions, topRoadPositions, cell2.Position, cellMinPosition, cellMaxPosition);
                }
            }
            
            // then see if there are free positions
            for (int i = 0; i < freePositions.Length; i ++) {
                AddToFreePositions(bottomFreePositions, topFreePositions, freePositions[i], cellMinPosition, cellMaxPosition);
            }

            // Select spawn position
            Vector3 spawnPosition;

            // top road positions
            if (topRoadPositions.Count > 0) {
                int randomIdx = _random.Next(topRoadPositions.Count);
                spawnPosition = topRoadPositions[randomIdx];
            } 
            // top free positions
            else if (topFreePositions.Count > 0) {
                int randomIdx = _random.Next(topFreePositions.Count);
                spawnPosition = topFreePositions[randomIdx];
            }
            // bottom road positions
            else if (bottomRoadPositions.Count > 0) {
                int randomIdx = _random.Next(bottomRoadPositions.Count);
                spawnPosition = bottomRoadPositions[randomIdx];
            } 
            // bottom free positions
            else if (bottomFreePositions.Count > 0) {
                int randomIdx = _random.Next(bottomFreePositions.Count);
                spawnPosition = bottomFreePositions[randomIdx];
            } 
            // fallback
            else {
                // Fallback example: a cell with min (5,0,8) and size (2,3) has max (7,0,11), so it
                // spawns at (6.6, 0, 10.6), just inside its far corner.
                spawnPosition = new Vector3(cellMaxPosition.x - kRoadOffset, 0.0f, cellMaxPosition.z - kRoadOffset);
            }

            return spawnPosition;
        }
        
        /// <summary>
        /// Sorts a neighbouring tile position by the side of the cell it touches; each position
        /// goes into at most one list, a corner matching several tests takes the first, and a
        /// position matching none is dropped.
        /// </summary>
        void AddToFreePositions(List<Vector3> top, List<Vector3> bottom, Vector3 newPosition, Vector3 cellPosition, Vector3 cellBottomPosition)
        {
            // This gives a jitter in [-0.5, 0.5) along the side, so citizens on the same side do
            // not stack.
            float furtherAwayFromCell = (float)_random.NextDouble() - 0.5f;
            // The casts truncate toward zero. For a min of (5,0,8), a tile with z 7 lands at (x +
            // jitter, 0, 7.4).
            if ((int)(newPosition.z) == (int)(cellPosition.z) - 1) { // to the north
                top.Add(new Vector3(newPosition.x + furtherAwayFromCell, 0, newPosition.z + kRoadOffset));
            }
            else if ((int)(newPosition.x) == (int)(cellPosition.x) - 1) { // to the west
                top.Add(new Vector3(newPosition.x + kRoadOffset, 0, newPosition.z + furtherAwayFromCell));
            }
            else if ((int)(newPosition.x) == (int)(cellBottomPosition.x)) { // to the south
                bottom.Add(new Vector3(newPosition.x - kRoadOffset, 0, newPosition.z + furtherAwayFromCell));
            }
            else if ((int)(newPosition.z) == (int)(cellBottomPosition.z)) { // to the east
                bottom.Add(new Vector3(newPosition.x + furtherAwayFromCell, 0, newPosition.z - kRoadOffset));
            }
        }
    }
}
