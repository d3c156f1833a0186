/*
 * Serves assets out of one loaded AssetBundle, caching one entry per normalized asset key so that
 * repeated requests return the stored request object instead of loading again. Each entry is a
 * synchronous or asynchronous holder, and its Request property is what callers receive; the async
 * holder swaps in a completed request once its coroutine ends. Loader idle time is tracked through
 * LastAccessTime and UpdateLastAccessTime. UnloadIfNecessary unloads the whole bundle and drops
 * the cache once the loader has gone unused for longer than the given interval. After Unload the
 * bundle reference is null, so LoadAllAssets and PreloadAssets do nothing and LoadAllAssetsAsync
 * returns null.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace Belsavel.Core
{
	public class AssetBundleLoader : IAssetLoader
	{
		private const int kMaxPreloadAssetPerFrame = 2;
		
		private AssetBundle _bundle;
		/// <summary>
		/// Loader-level idle time, set at construction and by UpdateLastAccessTime only; cache hits
		/// refresh the per-asset times, not this one.
		/// </summary>
		private float _lastAccessTime;
		/// <summary>
		/// Keyed by NormalizedKey, so only the lowercased file name distinguishes assets; two paths
		/// ending in the same file name share one entry.
		/// </summary>
		private Dictionary<string, IAssetLoaderAsset> _cachedAssets = new Dictionary<string, IAssetLoaderAsset>();
		
		public AssetBundleLoader(AssetBundle bundle, string name)
		{
			_bundle = bundle;
			Name = name;
			
			_lastAccessTime = Time.time;
		}
		
		/// <summary>
		/// Loads in its constructor, so by the time LoadAsset caches it the Request is already a
		/// finished AssetBundleLoadRequest.
		/// </summary>
		private class SynchronousAsset : IAssetLoaderAsset
		{
			private UnityEngine.Object _asset;
			private AssetBundle _bundle;

			public SynchronousAsset(string assetName, AssetBundle bundle, System.Type type)
			{
				_bundle = bundle;
				Load(assetName, type);
			}

			public UnityEngine.Object Asset
			{
				get { return _asset; }
				// Every assignment refreshes the access time and replaces Request, so the request
				// always wraps the current object.
				set
				{
					_asset = value;
					LastAccessTime = Time.time;
					Request = new AssetBundleLoadRequest(Asset);
				}
			}

			public float LastAccessTime { get; set; }

			public AssetLoadRequest Request { get; private set; }

			public void Load(string assetName, System.Type type)
			{
				if (type == null)
				{
					Asset = _bundle.LoadAsset(assetName);
				}
				else
				{
					Asset = _bundle.LoadAsset(assetName, type);
				}
				Request = new AssetBundleLoadRequest(Asset);
			}

			public void Cleanup()
			{
			}
		}

		/// <summary>
		/// Starts an async bundle load in its constructor. Request first tracks the in-flight load
		/// and is replaced by a finished request when the watching coroutine completes.
		/// </summary>
		private class AsynchronousAsset : IAssetLoaderAsset
		{
			private CoroutineHelper _coroutine;
			private AssetBundleRequest _asyncRequest;
			private AssetBundle _bundle;

			public AsynchronousAsset(string assetName, AssetBundle bundle, System.Type type)
			{
				_bundle = bundle;
				Load(assetName, type);
			}

			private AssetBundleRequest AsyncRequest
			{
				get { return _asyncRequest; }
				// Assigning a new request stops the coroutine watching any earlier one, so only
				// the latest load can replace Request.
				set
				{
					_asyncRequest = value;
					if (_coroutine != null)
					{
						_coroutine.Stop();
					}
					LastAccessTime = Time.time;
					Request = new AssetBundleAsyncLoadRequest(AsyncRequest);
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
					AsyncRequest = _bundle.LoadAssetAsync(assetName);
				}
				else
				{
					AsyncRequest = _bundle.LoadAssetAsync(assetName, type);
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
			/// When the flag is true the in-flight wrapper stays as Request; otherwise Request
			/// becomes a finished AssetBundleLoadRequest over the loaded asset, which later cache
			/// hits return. Callers already holding the earlier wrapper keep that wrapper.
			/// </summary>
			private void HandleAsyncLoadFinished(bool manuallyStopped)
			{
				if (manuallyStopped)
				{
					return;
				}
				Request = new AssetBundleLoadRequest(AsyncRequest.asset);
			}
		}
		
		public string Name { get; private set; }

		/// <summary>
		/// Returns the cached request when the key is known, whatever type was asked for first.
		/// Otherwise it loads immediately and caches the result, even when the asset was not found
		/// and the request wraps null.
		/// </summary>
		public virtual AssetLoadRequest LoadAsset(string assetName, System.Type type = null)
		{
			string assetKey = NormalizedKey(assetName);
			AssetLoadRequest cachedRequest = TryLoadCachedAsset(assetKey);
			if (cachedRequest != null)
			{
				return cachedRequest;
			}
			IAssetLoaderAsset asset = new SynchronousAsset(assetName, _bundle, type);
			_cachedAssets[assetKey] = asset;
			return asset.Request;
		}

		/// <summary>
		/// Same caching as LoadAsset, but a miss starts an async load; the returned request
		/// finishes later and can be yielded on in a coroutine.
		/// </summary>
		public virtual AssetLoadRequest LoadAssetAsync(string assetName, System.Type type = null)
		{
			string assetKey = NormalizedKey(assetName);
			AssetLoadRequest cachedRequest = TryLoadCachedAsset(assetKey);
			if (cachedRequest != null)
			{
				return cachedRequest;
			}
			IAssetLoaderAsset asset = new AsynchronousAsset(assetName, _bundle, type);
			_cachedAssets[assetKey] = asset;
			return asset.Request;
		}


		/// <summary>
		/// Streamed scene bundles are skipped because they hold scenes, not assets loadable this
		/// way. The loaded objects are not added to the cache.
		/// </summary>
		public void LoadAllAssets()
		{
			bool isScene = false;
			isScene = _bundle != null && _bundle.isStreamedSceneAssetBundle;

			if (_bundle != null && !isScene)
			{
				_bundle.LoadAllAssets();
			}
		}
		
		public AssetBundleRequest LoadAllAssetsAsync()
		{
			if (_bundle != null)
			{
				return _bundle.LoadAllAssetsAsync();
			}
			return null;
		}
		
		private AssetLoadRequest TryLoadCachedAsset(string assetKey)
		{
			if (_cachedAssets.ContainsKey(assetKey) == false)
			{
				return null;
			}
			
			IAssetLoaderAsset asset = _cachedAssets[assetKey];
			asset.LastAccessTime = Time.time;
			return asset.Request;
		}
		
		/// <summary>
		/// Coroutine that walks every asset name in the bundle and loads each one not yet cached.
		/// It yields once per newly loaded name so the caller can step through the work. The shared
		/// UseAsyncLoading setting chooses between LoadAssetAsync and LoadAsset.
		/// </summary>
		public IEnumerator PreloadAssets()
		{
			if (_bundle == null || _cachedAssets == null)
			{
				yield break;
			}
			
			string[] assetNames = _bundle.GetAllAssetNames();
			for (int i = 0; i < assetNames.Length; ++i)
			{
				string assetName = assetNames[i];
				if (string.IsNullOrEmpty(assetName))
				{
					continue;
				}
				string assetKey = NormalizedKey(assetName);
				// Already cached names are skipped without a yield, so a fully cached bundle
				// finishes in one step.
				if (_cachedAssets.ContainsKey(assetKey) == false)
				{
					if (GameContextModel<Belsavel.Core.AppConstants.ISharedConstants, Belsavel.Core.AppConstants.SharedConstants>.Instance.UseAsyncLoading)
					{
						LoadAssetAsync(assetName);
					}
					else
					{
						LoadAsset(assetName);
					}
					yield return assetName;
				}
			}
		}
		
		public void Unload()
		{	
			if (_bundle == null)
			{
				return;
			}

			// Passing false frees the bundle but keeps objects already loaded from it alive, so
			// instances in use survive. The cache is cleared, and the null bundle makes a second
			// call return at once.
			_bundle.Unload(false);
			_cachedAssets.Clear();
			_bundle = null;
		}
		
		/// <summary>
		/// Drops only the cache entry under the normalized key; the loaded object is not destroyed,
		/// and a later LoadAsset loads it again.
		/// </summary>
		public bool UnloadAsset(string assetKey)
		{
			string key = NormalizedKey(assetKey);
			if (_cachedAssets.ContainsKey(key) == false)
			{
				return false;
			}
			
			_cachedAssets.Remove(key);
			return true;
		}

		public void UpdateLastAccessTime()
		{
			_lastAccessTime = Time.time;
		}

		public float LastAccessTime
		{
			get { return _lastAccessTime; }
		}
		
		/// <summary>
		/// The cutoff is now minus unloadTime. At Time.time 100 with unloadTime 30 the cutoff is
		/// 70, so a last access at 60 unloads the bundle and returns true, while one at 75 keeps
		/// it.
		/// </summary>
		public bool UnloadIfNecessary(float unloadTime)
		{
			float timeSinceLastAccess = Time.time - unloadTime;
			if (_lastAccessTime < timeSinceLastAccess)
			{
				Unload();
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Example: "Assets/Art/Icons/Coin.PNG" becomes "coin.png".
		/// </summary>
		private string NormalizedKey(string assetName)
		{
			return Path.GetFileName(assetName).ToLower();
		}	
	}
}
