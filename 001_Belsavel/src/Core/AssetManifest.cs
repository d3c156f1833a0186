/*
 * Holds the merged view of where each asset lives and which bundles depend on which. A Unity
 * AssetBundleManifest answers dependency and hash queries. A dictionary of asset meta info, keyed
 * by asset key, is rebuilt by merging server, client and optional streaming-assets manifests by
 * md5. After every merge, and once in the constructor, CreateBundleLocationDictionary derives a
 * map from bundle name to resolved location and marks each bundle's cache entry as used.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Belsavel.Core
{
	public class AssetManifest
	{
		protected AssetBundleManifest _dependencyManifest = null;
		protected Dictionary<string, AssetMetaInfoMessage> _locationManifest = null;

		protected Dictionary<string, string> _bundleLocationMap = null;

		/// <summary>
		/// The location manifest may be null here, in which case the bundle location map is left
		/// empty.
		/// </summary>
		public AssetManifest(AssetBundleManifest manifest, Dictionary<string, AssetMetaInfoMessage> assetLocationManifest = null)
		{
			_dependencyManifest = manifest;
			_locationManifest = assetLocationManifest;
			CreateBundleLocationDictionary();
		}

		/// <summary>
		/// An empty streaming manifest is treated like a missing one. Either merge replaces
		/// _locationManifest wholesale before the bundle map is rebuilt.
		/// </summary>
		public virtual void UpdateLocationManifest(Dictionary<string, AssetMetaInfoMessage> serverManifest, Dictionary<string, AssetMetaInfoMessage> clientManifest, Dictionary<string, AssetMetaInfoMessage> clientStreamingAssetsManifest = null)
		{
			if(clientStreamingAssetsManifest == null || clientStreamingAssetsManifest.Count == 0)
			{
				UpdateLocationManifestNoStreamingAssets(serverManifest, clientManifest);	
			}
			else
			{
				UpdateLocationManifestWithStreamingAssets(serverManifest, clientManifest, clientStreamingAssetsManifest);
			}
			CreateBundleLocationDictionary();
		}

		/// <summary>
		/// Starts from a copy of the client manifest, so client-only keys always survive. Example:
		/// key A with client md5 X and server md5 X keeps the client entry. With server md5 Y and a
		/// streaming entry also Y, the streaming entry wins; with streaming md5 Z, the server entry
		/// wins.
		/// </summary>
		public virtual void UpdateLocationManifestWithStreamingAssets(Dictionary<string, AssetMetaInfoMessage> serverManifest, Dictionary<string, AssetMetaInfoMessage> clientManifest, Dictionary<string, AssetMetaInfoMessage> clientStreamingAssetsManifest)
		{
			_locationManifest = new Dictionary<string, AssetMetaInfoMessage>(clientManifest);

			List<string> tempServerKeyList = serverManifest.Keys.ToList();
			for(int tempServerAssetIndex = 0; tempServerAssetIndex < tempServerKeyList.Count; tempServerAssetIndex++)
			{
				string assetKey = tempServerKeyList[tempServerAssetIndex];

				// If the client manifest has this asset key with a matching md5, server still wants the client version, so ignore the server
				if(clientManifest.ContainsKey(assetKey) && clientManifest[assetKey].md5 != null && serverManifest[assetKey].md5 != null && clientManifest[assetKey].md5.SequenceEqual(serverManifest[assetKey].md5))
				{
					continue;
				}

				// If the client *streaming assets* manifest has this downloadable asset key, we have a potential collision
				// between an asset that exists in both clientManifest and clientStreamingAssetsManifest

				// The required behavior is this:
				// If the server wants one version of an asset, and the client has two versions,
				// we need to look at the MD5 of the three:
				//  1) if the md5 of the two client versions match, use the client streaming assets version
				//  2) if the md5 of the two client versions does not match, use the server version

				if(clientStreamingAssetsManifest.ContainsKey(assetKey))
				{
					var streamingAssetsAssetInfo = clientStreamingAssetsManifest[assetKey];
					var serverAssetInfo = serverManifest[assetKey];

					// Don't know if this edge case exists in the wild, but just in case
					if(streamingAssetsAssetInfo.md5 != null && serverAssetInfo.md5 != null)
					{
						// The comparison is between the streaming entry and the server entry; when
						// either md5 is null, the server entry is used below.
						var md5CompareResult = streamingAssetsAssetInfo.md5.SequenceEqual(serverAssetInfo.md5);

						// FOUND THEM! Client has assets with identical MD5 - use the Streaming Assets version
						if(md5CompareResult)
						{
							_locationManifest[assetKey] = streamingAssetsAssetInfo;
						}
						// NOPE, but different - client needs the server version
						else
						{
							_locationManifest[assetKey] = serverAssetInfo;
						}
					}
					else
					{
						// Not really a sensible fix for this situation, so just go ahead and use the server version
						_locationManifest[assetKey] = serverAssetInfo;
					}
					
				}
				else
				{
					// The client doesn't have the downloaded file, or a streaming asset file -- use the server's version
					_locationManifest[assetKey] = serverManifest[assetKey];
				}
			}

			// Go through all of the keys that neither the server nor the client manifest knows about
			List<string> tempClientStreamingKeyList = clientStreamingAssetsManifest.Keys.ToList();
			// Streaming-only keys are added last and never override a key known to the client or
			// server manifest.
			for(int tempClientAssetIndex = 0; tempClientAssetIndex < tempClientStreamingKeyList.Count; tempClientAssetIndex++)
			{
				string assetKey = tempClientStreamingKeyList[tempClientAssetIndex];

				// Make sure neither the client nor the server has a copy with the same key
				if(clientManifest.ContainsKey(assetKey) || serverManifest.ContainsKey(assetKey))
				{
					continue;
				}

				// Just go ahead and add it
				// If the server doesn't tell us about this, that means we can't update it anyways
				_locationManifest[assetKey] = clientStreamingAssetsManifest[assetKey];
				
			}
		}

		/// <summary>
		/// For each server key, a client entry with an equal, non-null md5 is kept. A differing or
		/// null md5, or no client entry at all, takes the server entry. Keys only the client has
		/// stay from the initial copy.
		/// </summary>
		public virtual void UpdateLocationManifestNoStreamingAssets(Dictionary<string,AssetMetaInfoMessage> serverManifest, Dictionary<string,AssetMetaInfoMessage> clientManifest)
		{
			_locationManifest = new Dictionary<string, AssetMetaInfoMessage>(clientManifest);

			List<string> tempKeyList = serverManifest.Keys.ToList();
			for(int tempAssetIndex = 0; tempAssetIndex < tempKeyList.Count; tempAssetIndex++)
			{
				string assetKey = tempKeyList[tempAssetIndex];

				if(clientManifest.ContainsKey(assetKey))
				{
					AssetMetaInfoMessage clientAsset = clientManifest[assetKey];
					AssetMetaInfoMessage serverAsset = serverManifest[assetKey];

					// Don't know if this edge case exists in the wild, but just in case
					if(clientAsset.md5 != null && serverAsset.md5 != null)
					{
						var md5CompareResult = clientAsset.md5.SequenceEqual(serverAsset.md5);

						if(md5CompareResult)
						{
							_locationManifest[assetKey] = clientAsset;
						}
						else
						{
							_locationManifest[assetKey] = serverAsset;
						}
					}
					else
					{
						_locationManifest[assetKey] = serverAsset;
					}
				}
				else 
				{
					_locationManifest[assetKey] = serverManifest[assetKey];
				}
			}
		}

		/// <summary>
		/// Many assets can share a bundle. The map keeps the location of whichever entry for that
		/// bundle name is seen last, while the set makes MarkAsUsed run once per bundle. The bundle
		/// named Resources is never marked.
		/// </summary>
		protected void CreateBundleLocationDictionary()
		{
			_bundleLocationMap = new Dictionary<string, string>();
			if(_locationManifest == null)
			{
				return;
			}
			
			List<string> keyList = _locationManifest.Keys.ToList();
			HashSet<string> markAsUsedSet = new HashSet<string>();
			for(int i = 0; i < keyList.Count; i++)
			{
				AssetMetaInfoMessage info = _locationManifest[keyList[i]];
				// On device builds GetAssetBundleLocation rewrites a StreamingAssets: prefix into
				// a platform streaming-assets path; in the editor it returns the location
				// unchanged.
				var bundleLocation = AssetMetaInfoExtensions.GetAssetBundleLocation(info.bundleLocation);
				_bundleLocationMap[info.bundleName] = bundleLocation;

				if(!info.bundleName.Equals("Resources") && !markAsUsedSet.Contains(info.bundleName))
				{
					// The bundle's hash from the dependency manifest is passed alongside its
					// resolved location.
					Caching.MarkAsUsed(bundleLocation,  AssetBundleHash(info.bundleName));
					markAsUsedSet.Add(info.bundleName);
				}
			}
		}

		/// <summary>
		/// Gets a list of value AssetBundle dependencies from the manifest object provided
		/// </summary>
		public string[] AssetBundleDependencies(string assetBundleName)
		{
			// Without a dependency manifest, every bundle reports no dependencies.
			if(_dependencyManifest == null)
			{
				return new string[0];
			}
			return _dependencyManifest.GetAllDependencies(assetBundleName);
		}

		public Hash128 AssetBundleHash(string assetBundleName)
		{
			if(_dependencyManifest == null || string.IsNullOrEmpty(assetBundleName))
			{
				return new Hash128(0,0,0,0);
			}

			return _dependencyManifest.GetAssetBundleHash(assetBundleName);
		}

		public AssetMetaInfoMessage AssetMetaInfoForAssetKey(string assetKey)
		{
			// Null, empty and unknown keys all yield null.
			if(!string.IsNullOrEmpty(assetKey) && _locationManifest.ContainsKey(assetKey))
			{
				return _locationManifest[assetKey];
			}
			return null;
		}

		public string AssetBundleLocationForAssetBundleName(string assetBundleName)
		{
			// Reads the map built by the last CreateBundleLocationDictionary call; unknown names
			// give null.
			if(!string.IsNullOrEmpty(assetBundleName) && _bundleLocationMap.ContainsKey(assetBundleName))
			{
				return _bundleLocationMap[assetBundleName];
			}
			return null;
		}
	}
}
