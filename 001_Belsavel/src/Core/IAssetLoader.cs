/*
 * Loads named assets synchronously or asynchronously, all at once or one by one, and tracks a last
 * access time that UnloadIfNecessary can compare against a time limit; IAssetLoaderAsset holds a
 * single asset's request and its own access time.
 */
using System;
using UnityEngine;
using System.Collections;

namespace Belsavel.Core
{
    public interface IAssetLoader
    {
        string Name { get; } 
    
        /// <summary>
        /// The type parameter defaults to null when the caller passes no asset type; both load
        /// calls hand back an AssetLoadRequest.
        /// </summary>
        AssetLoadRequest LoadAsset(string assetName, Type type = null);

        AssetLoadRequest LoadAssetAsync(string assetName, Type type = null);

        void LoadAllAssets();

        AssetBundleRequest LoadAllAssetsAsync();

        bool UnloadIfNecessary(float unloadTime);

        IEnumerator PreloadAssets();

        void Unload();

        bool UnloadAsset(string assetName);

        float LastAccessTime { get; }

        void UpdateLastAccessTime();

    }

    public interface IAssetLoaderAsset
    {
        float LastAccessTime { get; set; }
        AssetLoadRequest Request { get;}
    
        void Load(string assetName, Type type);

        void Cleanup();
    }
}
