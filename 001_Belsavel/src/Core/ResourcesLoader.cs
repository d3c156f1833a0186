/*
 * Serves assets from Unity's Resources folders with a per-name cache. Each entry is a synchronous
 * or asynchronous holder whose Request property callers receive, and the async holder swaps in a
 * completed request when its coroutine ends. Unlike the asset-bundle loader, the cache is keyed by
 * the exact name passed in, and expiry works per asset rather than for the whole loader. Bulk
 * loading and preloading are not supported.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core
{
	public class ResourcesLoader : IAssetLoader
	{
		private class SynchronousAsset : IAssetLoaderAsset
		{
			private UnityEngine.Object _asset;

			public SynchronousAsset(string assetName, System.Type type)
			{
				Load(assetName, type);
			}

			public UnityEngine.Object Asset
			{
				get { return _asset; }
				// Each assignment refreshes the access time and replaces Request with a finished
				// request over the new object.
				set
				{
					_asset = value;
					LastAccessTime = Time.time;
					Request = new ResourcesLoadRequest(Asset);
				}
			}

			public float LastAccessTime { get; set; }

			public AssetLoadRequest Request { get; private set; }

			public void Load(string assetName, System.Type type)
			{
				if (type == null)
				{
					Asset = Resources.Load(assetName);
				}
				else
				{
					Asset = Resources.Load(assetName, type);
				}
			}

			public void Cleanup()
			{
			}
		}

		private class AsynchronousAsset : IAssetLoaderAsset
		{
			private CoroutineHelper _coroutine;
			private ResourceRequest _asyncRequest;

			/// <summary>
			/// Leaves Request null until Load is called.
			/// </summary>
			public AsynchronousAsset()
			{
			}

			public AsynchronousAsset(string assetName, System.Type type)
			{
				Load(assetName, type);
			}

			private ResourceRequest AsyncRequest
			{
				get { return _asyncRequest; }
				// A new request stops the coroutine watching the previous one, so only the latest
				// load can replace Request.
				set
				{
					_asyncRequest = value;
					if (_coroutine != null)
					{
						_coroutine.Stop();
					}
					LastAccessTime = Time.time;
					Request = new ResourcesAsyncLoadRequest(AsyncRequest);
					_coroutine = CoroutineHelper.StartCoroutine(Request, null, false);
					_coroutine.CoroutineFinished += HandleAsyncLoadFinished;
				}
			}

			public float LastAccessTime { get; set; }

			public AssetLoadRequest Request { get; private set; }

			public void Load(string assetName, System.Type type)
			{
				if (type == null)
				{
					AsyncRequest = Resources.LoadAsync(assetName);
				}
				else
				{
					AsyncRequest = Resources.LoadAsync(assetName, type);
				}
			}

			public void Cleanup()
			{
				if (_coroutine != null)
				{
					_coroutine.Stop();
				}
			}

			/// <summary>
			/// With the flag false, Request becomes a finished ResourcesLoadRequest over the loaded
			/// object, which later cache hits return; callers holding the earlier wrapper keep that
			/// wrapper.
			/// </summary>
			private void HandleAsyncLoadFinished(bool manuallyStopped)
			{
				if (manuallyStopped)
				{
					return;
				}
				Request = new ResourcesLoadRequest(AsyncRequest.asset);
			}
		}
		
		private Dictionary<string, IAssetLoaderAsset> _cachedAssets = new Dictionary<string, IAssetLoaderAsset>();

		public ResourcesLoader(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }

		/// <summary>
		/// Keys are the name as given, so "UI/Icon" and "ui/icon" are cached separately. A miss
		/// loads at once and caches the result, even when nothing was found.
		/// </summary>
		public AssetLoadRequest LoadAsset(string assetName, System.Type type = null)
		{
			AssetLoadRequest cachedRequest = TryLoadCachedAsset(assetName);
			if (cachedRequest != null)
			{
				return cachedRequest;
			}
			IAssetLoaderAsset asset = new SynchronousAsset(assetName, type);
			_cachedAssets[assetName] = asset;
			return asset.Request;
		}

		/// <summary>
		/// A cache hit returns whatever request is stored, synchronous or not, and ignores the type
		/// passed now.
		/// </summary>
		public AssetLoadRequest LoadAssetAsync(string assetName, System.Type type = null)
		{
			AssetLoadRequest cachedRequest = TryLoadCachedAsset(assetName);
			if (cachedRequest != null)
			{
				return cachedRequest;
			}
			IAssetLoaderAsset asset = new AsynchronousAsset(assetName, type);
			_cachedAssets[assetName] = asset;
			return asset.Request;
		}


		/// <summary>
		/// Both bulk loads throw NotImplementedException, so callers must not use them with this
		/// loader.
		/// </summary>
		public void LoadAllAssets()
		{
			throw new System.NotImplementedException("Should not try to load all assets in resources");
		}

		public AssetBundleRequest LoadAllAssetsAsync()
		{
			throw new System.NotImplementedException("Should not try to load all assets in resources");
		}

		private AssetLoadRequest TryLoadCachedAsset(string assetName)
		{
			if (_cachedAssets.ContainsKey(assetName) == false)
			{
				return null;
			}

			IAssetLoaderAsset asset = _cachedAssets[assetName];
			asset.LastAccessTime = Time.time;
			return asset.Request;
		}

		/// <summary>
		/// Returns null rather than an empty sequence, so callers must check before iterating.
		/// </summary>
		public IEnumerator PreloadAssets()
		{
			// Assets in Resources can't be preloaded.
			return null;
		}

		public void Unload()
		{
			// Keys are copied first because removing entries while enumerating Keys would throw.
			// Each entry's Cleanup stops any running async coroutine before the entry is removed.
			var cachedAssetsKeys = new List<string>(_cachedAssets.Keys);
			foreach (string assetKey in cachedAssetsKeys)
			{
				_cachedAssets[assetKey].Cleanup();
				_cachedAssets.Remove(assetKey);
			}
		}

		/// <summary>
		/// Only the cache entry is dropped; a later load of the same name runs again.
		/// </summary>
		public bool UnloadAsset(string assetKey)
		{
			if (_cachedAssets.ContainsKey(assetKey) == false)
			{
				return false;
			}

			_cachedAssets.Remove(assetKey);
			return true;
		}

		public void UpdateLastAccessTime()
		{
		}

		/// <summary>
		/// Always the current time, and UpdateLastAccessTime does nothing, so the loader as a whole
		/// never looks idle; staleness is judged per asset in UnloadIfNecessary.
		/// </summary>
		public float LastAccessTime
		{
			get { return Time.time; }
		}

		/// <summary>
		/// Evicts each asset last accessed before now minus unloadTime. At Time.time 100 with
		/// unloadTime 30, assets last touched before 70 are cleaned up and removed. The loader
		/// itself stays, so the result is always false.
		/// </summary>
		public bool UnloadIfNecessary(float unloadTime)
		{
			float timeSinceLastAccess = Time.time - unloadTime;
			List<string> cachedAssetsKeys = new List<string>(_cachedAssets.Keys);
			foreach (string assetKey in cachedAssetsKeys)
			{
				if (_cachedAssets[assetKey].LastAccessTime < timeSinceLastAccess)
				{
					_cachedAssets[assetKey].Cleanup();
					_cachedAssets.Remove(assetKey);
				}
			}
			return false;
		}
	}
}
