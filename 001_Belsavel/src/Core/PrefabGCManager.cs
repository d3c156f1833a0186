/*
 * Tracks instantiated prefab GameObjects per asset name and unloads an asset once every tracked
 * instance of it is destroyed. One coroutine checks a single asset per fixed update in round-robin
 * order. The other calls Resources.UnloadUnusedAssets every five seconds, and only if something
 * was collected since. The constructor starts neither; InitializeCoroutines must be called, and it
 * starts them only when the PrefabGC feature is supported and automation is on.
 */
using Belsavel.PerformanceTracking;
using System.Collections.Generic;
using System.Collections.Specialized;
using UnityEngine;

namespace Belsavel.Core
{
	public class PrefabGCManager
	{
		public bool isAutomated
		{
			get { return _isAutomated; }
			// Restarts the coroutines only when the value changes, so turning automation off stops
			// them and turning it on starts them again.
			set 
			{
				if(_isAutomated != value)
				{
					_isAutomated = value; 
					InitializeCoroutines();
				}
			}
		}

		private const int kUnloadPeriod =  5; // seconds

		private bool _isAutomated;

		private OrderedDictionary<string, GCPrefabInstanceHandler> _assetDictionary;
		private int _currentKeyListIndex;

		private CoroutineHelper _updateRoutine;
		private CoroutineHelper _unloadRoutine;

		/// <summary>
		/// Set by UpdateLoop after a successful collect and cleared by UnloadLoop, which batches
		/// unloads.
		/// </summary>
		private bool _shouldUnloadAssets;

		public PrefabGCManager()
		{
			_assetDictionary = new OrderedDictionary<string, GCPrefabInstanceHandler>();
			_currentKeyListIndex = 0;
			_shouldUnloadAssets = false;
			_isAutomated = true;
		}

		public void InitializeCoroutines()
		{
			// Stopping first keeps repeated calls from running two copies of each loop.
			StopCoroutines();
			StartCoroutines();
		}

		public void Track(string assetName, GameObject gameObject)
		{
			if(!_assetDictionary.ContainsKey(assetName))
			{
				_assetDictionary[assetName] = new GCPrefabInstanceHandler(assetName);
			}

			_assetDictionary[assetName].AddInstance(gameObject);
		}

		/// <summary>
		/// Unlike the loops, this visits every handler and unloads unused assets even when nothing
		/// was collected.
		/// </summary>
		public void GarbageCollect()
		{
			if(_assetDictionary.Count == 0)
			{
				return;
			}

			CrashReporterController.Instance.LeaveBreadcrumb(string.Format("PrefabGCManager#GarbageCollect: {0}", _assetDictionary.Count));

			for(int i = 0; i < _assetDictionary.Count; i++)
			{
				GCPrefabInstanceHandler gcInstance = _assetDictionary.GetAt(i).Value;
				gcInstance.Collect();
			}

			Resources.UnloadUnusedAssets();
		}

		// PRIVATE METHODS / CLASSES

		private void StartCoroutines()
		{
			if(!GameContextModel<AppVersionsMessage, AppVersions>.Instance.SupportsFeature("PrefabGC") || !isAutomated)
			{
				return;
			}
			_updateRoutine = CoroutineHelper.StartCoroutine(UpdateLoop());
			_unloadRoutine = CoroutineHelper.StartCoroutine(UnloadLoop());
		}

		private void StopCoroutines()
		{
			if(_updateRoutine != null && _updateRoutine.IsRunning())
			{
				_updateRoutine.Stop();
			}
			
			if(_unloadRoutine != null && _unloadRoutine.IsRunning())
			{
				_unloadRoutine.Stop();
			}
		}

		private System.Collections.IEnumerator UpdateLoop()
		{
			while(true)
			{
				// waiting until next frame does nothing...
				yield return new WaitForFixedUpdate();

				// Wraps the index: with three tracked assets it visits 0, 1, 2, then returns to 0.
				if(_currentKeyListIndex >= _assetDictionary.Count)
				{
					_currentKeyListIndex = 0;
				}

				if(_assetDictionary.Count == 0)
				{
					continue;
				}

				GCPrefabInstanceHandler handler = _assetDictionary.GetAt(_currentKeyListIndex).Value;

				if(handler.Collect())
				{
					_shouldUnloadAssets = true;
				}

				_currentKeyListIndex++;
			}
		}

		private System.Collections.IEnumerator UnloadLoop()
		{
			while(true)
			{
				yield return new WaitForSeconds(kUnloadPeriod);

				if(_shouldUnloadAssets)
				{
					Resources.UnloadUnusedAssets();
					_shouldUnloadAssets = false;
				}
			}
		}

		private class GCPrefabInstanceHandler
		{
			private HashSet<GameObject> _list;
			private string _assetKey;
			
			public GCPrefabInstanceHandler(string assetName)
			{
				_list = new HashSet<GameObject>();
				_assetKey = assetName;
			}

			/// <summary>
			/// True only when at least one instance was tracked and every one now compares equal to
			/// null, which Unity does for destroyed objects.
			/// </summary>
			private bool CanCollect()
			{
				if(_list.Count == 0)
				{
					return false;
				}
				
				foreach(GameObject go in _list)
				{
					if(go != null)
					{
						return false;
					}
				}

				return true;
			}

			public void AddInstance(GameObject instance)
			{
				_list.Add(instance);
			}

			public bool Collect()
			{
				if(!CanCollect())
				{
					return false;
				}

				string realKeyFromRegistry = _assetKey + ".prefab";
				string assetKey = AssetManager.Instance.LODRegistry.GetAssetKey(realKeyFromRegistry);
				string assetLoaderName = AssetManager.Instance.AssetLoaderNameFromAssetKey(assetKey);

				// With no loader for the key, the instances are forgotten and the call counts as
				// collected.
				if (assetLoaderName == null)
				{
					_list.Clear();
					return true;
				}

				// If the unload fails the list is kept, so the asset is retried on a later pass.
				if(AssetManager.Instance.UnloadAsset(realKeyFromRegistry))
				{
					CrashReporterController.Instance.LeaveBreadcrumb(string.Format("PrefabGCManager#Collect: {0}", realKeyFromRegistry));
					_list.Clear();
					return true;
				}
				return false;
			}
		}
	}
}
