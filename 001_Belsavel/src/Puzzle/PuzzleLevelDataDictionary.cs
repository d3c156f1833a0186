/*
 * Serves level metadata kept in a game-context model as a map from level id to level-data message.
 * Combined with a progress dictionary, it derives level ordering, page and region grouping, unlock
 * state and the player's furthest levels. Two derived caches, the furthest-level list and the
 * side-path map, are filled on first request. They are cleared when new data arrives, when level
 * progress changes, or when the game context updates UserInfo. Awake subscribes to those events
 * and OnDestroy unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Gate;
using Belsavel.Levels;
using ObjectDict = System.Collections.Generic.Dictionary<int,object>;
using ListDict = System.Collections.Generic.Dictionary <int, System.Collections.Generic.List<int> >;

namespace Belsavel.Puzzle
{
	public class PuzzleLevelDataDictionary : GameContextModel<ILevelDataDictionaryMessage, PuzzleLevelDataDictionary> , IPuzzleLevelDataDictionary 
	{
		/// <summary>
		/// Raw map keyed by level id, whose values are read as ILevelDataMessage.
		/// </summary>
		private ObjectDict _LevelDataDictionary { get { return Data.LevelDataDictionary.data; } }
		
		/// <summary>
		/// Caches for FurthestLevels and SidePathIdToFurthestLevelDictionary; an empty collection
		/// means not yet computed.
		/// </summary>
		private List<int> _furthestLevels = new List<int>();
		private Dictionary<int, int> _sidePathToFurthestLevelIdDictionary = new Dictionary<int, int>();
		
		private void Awake() {
			PuzzleLevelProgressDictionary.OnLevelProgressUpdated += LevelProgressUpdatedCallback;
			GameContextController.OnGameContextUpdated += OnGameContextUpdated;
		}
		
		protected override void OnDestroy()
		{
			PuzzleLevelProgressDictionary.OnLevelProgressUpdated -= LevelProgressUpdatedCallback;
			GameContextController.OnGameContextUpdated -= OnGameContextUpdated;
		}
		
		protected override void HandleDataUpdated(ILevelDataDictionaryMessage data) {
			ResetFurthestLevels();
		}
		
		private void OnGameContextUpdated(Dictionary<string, object> updatedKeys)
		{
			if (updatedKeys.ContainsKey("UserInfo")) {
				ResetFurthestLevels();
			}
		}
		
		private void LevelProgressUpdatedCallback(int levelId)
		{
			ResetFurthestLevels();
		}
		
		private void ResetFurthestLevels()
		{
			_furthestLevels.Clear();
			_sidePathToFurthestLevelIdDictionary.Clear();
		}

		public List<int> AllLevelIds() {
			if(_LevelDataDictionary == null)
				return new List<int>();
			
			// Sorted ascending so the first and last entries are the lowest and highest ids.
			var ids = new List<int>(_LevelDataDictionary.Keys);
			ids.Sort();
			return ids;
		}

		public bool LevelDataExists(int levelId) {
			return this[levelId] != null;
		}

		public bool LevelHasChild(int levelId) {
			ILevelDataMessage levelData = this[levelId];
			
			if (levelData == null || levelData.LevelData == null || levelData.LevelData.childIds == null || levelData.LevelData.childIds.Count == 0) {
				return false;
			}			

			// Only the first child id is checked for existing data.
			ILevelDataMessage child = this[levelData.LevelData.childIds[0]];
			return child != null;
		}
		
		public int HighestLevelId() {
			List<int> ids = AllLevelIds();
			// Throws ArgumentOutOfRangeException when there are no level ids.
			return ids[ids.Count - 1];
		}
		
		/// <summary>
		/// Finds the end of the first run of consecutive ids, e.g. ids 1, 2, 3, 7 give 3. A gapless
		/// list or a single id returns its last id; no ids returns 1.
		/// </summary>
		public int HighestRegularLevelId() {
			List<int> ids = AllLevelIds();
			int previousIndex = 0;
			
			for (int i = 1; i < ids.Count; i++) {
				if (ids[previousIndex] + 1 != ids[i]) {
					return ids[previousIndex];
				}
				previousIndex++;
			}
			
			return ids.Count > 0 ? ids[ids.Count - 1] : 1;
		}
		
		public void LevelHierarchy(out ListDict pageRegionIds, out ListDict regionLevelIds) {
			pageRegionIds = new ListDict();
			regionLevelIds = new ListDict();
			
			HashSet<int> regionIdHash = new HashSet<int>();
			
			// Pages and regions appear in the dictionary's enumeration order. A region is filed
			// under the page of the first level seen in it, and levels without childIds are left
			// out entirely.
			foreach (var keyValue in _LevelDataDictionary) {
				int levelId = keyValue.Key;
				var levelData = keyValue.Value as ILevelDataMessage;
				
				if (levelData == null || levelData.LevelData == null || levelData.LevelData.childIds == null) {
					continue;
				}
				
				int pageId = levelData.LevelData.pageId;
				int regionId = levelData.LevelData.regionId;
				
				if (!pageRegionIds.ContainsKey(pageId)) {
					pageRegionIds[pageId] = new List<int>();
				}
				
				if (!regionIdHash.Contains(regionId)) {
					regionIdHash.Add(regionId);
					pageRegionIds[pageId].Add(regionId);
				}
				
				if (!regionLevelIds.ContainsKey(regionId)) {
					regionLevelIds[regionId] = new List<int>();
				}
				
				regionLevelIds[regionId].Add(levelId);
			}
		}
		
		public Dictionary<int, int> SidePathIdToFurthestLevelDictionary(IPuzzleLevelProgressDictionary levelProgress)
		{
			if (_sidePathToFurthestLevelIdDictionary.Count > 0) {
				return _sidePathToFurthestLevelIdDictionary;
			}
			
			_sidePathToFurthestLevelIdDictionary = new Dictionary<int, int>();
			
			foreach (var keyValue in _LevelDataDictionary) {
				int levelId = keyValue.Key;
				
				var levelData = keyValue.Value as ILevelDataMessage;
				
				if (levelData == null || levelData.LevelData == null) {
					continue;
				}
				
				// Only levels with progress count toward a path's furthest level.
				if (levelProgress.LevelProgressForLevel(levelId) == null) {
					continue;
				}
				
				// Regular levels are grouped under key 0 and side-path levels under their pageId;
				// for example, played main-path levels 4 and 9 give {0: 9}.
				int worldId = 0;
				
				if (levelData.LevelData.sidePathLevel) {
					worldId = levelData.LevelData.pageId;
				}
				
				if (_sidePathToFurthestLevelIdDictionary.ContainsKey(worldId)) {
					_sidePathToFurthestLevelIdDictionary[worldId] = System.Math.Max(_sidePathToFurthestLevelIdDictionary[worldId], levelId);
				} else {
					_sidePathToFurthestLevelIdDictionary[worldId] = levelId;
				}
			}
			
			return _sidePathToFurthestLevelIdDictionary;
		}

		public List<int> FurthestLevels(IPuzzleLevelProgressDictionary levelProgress)
		{
			if (_furthestLevels.Count > 0) {
				return _furthestLevels;
			}
			
			int highestPossibleLevelId = 1;
			
			foreach (var itr in _LevelDataDictionary) {
				int levelId = itr.Key;
				
				var levelData = itr.Value as ILevelDataMessage;
				
				// Levels lacking child ids are skipped, so they are never reported as furthest.
				if (levelData == null || levelData.LevelData == null || levelData.LevelData.childIds == null) {
					continue;
				}

				if (levelProgress.LevelProgressForLevel(levelId) == null) {
					continue;
				}

				// Highest played id, used only when no level qualifies below.
				highestPossibleLevelId = UnityEngine.Mathf.Max(levelId, highestPossibleLevelId);
				
				bool hasChildLevelProgress = false;
				foreach (var childLevelId in levelData.LevelData.childIds)
				{
					if (!levelProgress.HasProgress(childLevelId))
						continue;
					
					hasChildLevelProgress = true;
					break;
				}

				// no child level has progress yet
				if (!hasChildLevelProgress) {
					_furthestLevels.Add(levelId);	
				}
			}
			
			// With no played levels this yields [1]. For example, progress on 1, 2 and 3 along the
			// chain 1→2→3 gives [3], and branches can yield several ids.
			if (_furthestLevels.Count == 0) {
				_furthestLevels.Add(highestPossibleLevelId);
			}
			
			return _furthestLevels;
		}
		
		public int FurthestLevelInNormalWorld(IPuzzleLevelProgressDictionary levelProgress)
		{
			// Key 0 holds the regular levels, as built in SidePathIdToFurthestLevelDictionary.
			return FurthestLevelInSidePath(levelProgress, 0);
		}
		
		public int FurthestLevelInSidePath(IPuzzleLevelProgressDictionary levelProgress, int worldId)
		{
			Dictionary<int,int> furthestLevelStartDict = SidePathIdToFurthestLevelDictionary(levelProgress);
			
			return furthestLevelStartDict.GetValueOrDefault(worldId);
		}
		
		public bool IsUnlocked(int levelId, IPuzzleLevelProgressDictionary levelProgress)
		{
			// Any progress unlocks a level, whatever its parents or gates.
			if(levelProgress.HasProgress(levelId))
				return true;
			
			object obj;
			_LevelDataDictionary.TryGetValue(levelId, out obj);
			if(obj == null)
				return false;
			
			var levelData = obj as ILevelDataMessage;
			
			// A level with no progress and no parent list stays locked. An empty parent list skips
			// the loop and goes straight to the gate check.
			if (levelData.LevelData.parentIds == null) {
				return false;
			}
			
			foreach(var id in levelData.LevelData.parentIds) {
				// A level listed as its own parent is unlocked at that point, without checking
				// later parents or gates.
				if (id == levelId) {
					return true;
				}

				// Every parent before that point must be beaten; one unbeaten parent locks the
				// level.
				if (!levelProgress.HasBeatenLevel(id)) { // doesn't have progress or not completed, disallow
					return false;
				}
			}

			// Gates are checked only after all parents pass.
			if (GateManager.Instance.IsLockedByGate(levelId)) {
				return false;
			}

			return true;
		}
		
		public ILevelDataMessage this[int levelId] { 
			get {
				object obj;
				// A missing id gives null; a value that is not an ILevelDataMessage makes the cast
				// throw InvalidCastException.
				_LevelDataDictionary.TryGetValue(levelId, out obj);
				return (ILevelDataMessage)obj;
			} 
			set{ 
				_LevelDataDictionary.Update(levelId, value); 
			} 
		}

		public bool ContainsKey(int levelId) {
			return _LevelDataDictionary.ContainsKey(levelId);
		}
	}
}
