/*
 * Maps asset keys to device-tier variants. Configure picks the tier once, from system memory and
 * the low-end flag. GetAssetKey then inserts the tier suffix before the key's extension, uses that
 * variant only when the manifest knows it, and memoizes each answer. Configure must run before
 * GetAssetKey, because the use-LOD flag and the manifest start unset.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;
using IO = System.IO;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core
{
    public class AssetLODRegistry
    {
        private const string ASSET_LOD_DEVICE_TIER_DEFAULT = "";
        private const string ASSET_LOD_DEVICE_TIER_LOW = "_lod0";
        /// <summary>
        /// Devices reporting this many megabytes or fewer through SystemInfo.systemMemorySize get
        /// the low tier.
        /// </summary>
        private const int SYSTEM_MEMORY_SIZE_HIGH_MEGABYTES = 1024;
        
        private Dictionary<string, string> _assetLODMapping;
        private AssetManifest _manifest;
        private string _deviceTierIdentifier;
        /// <summary>
        /// Nullable so that unset can be told apart from false; reading .Value before Configure
        /// throws InvalidOperationException.
        /// </summary>
        private bool? _useLODAssets;
        private ProtobufCache<AssetLODDeviceTierCacheMessage> _deviceTierCache;
            
        public AssetLODRegistry()
        {
        }
        
        public static string CachePath
        {
            get { return DeviceUtils.Instance.PersistentDataPath + "/assetLODDeviceTier.pb"; }
        }
        
        public void Configure(AssetManifest manifest)
        {
            _manifest = manifest;
            _deviceTierCache = new ProtobufCache<AssetLODDeviceTierCacheMessage>(CachePath);
            // The tier is kept across later Configure calls; only the manifest, cache and memoized
            // mapping are replaced, so a new manifest never sees answers computed against the old
            // one.
            if (_deviceTierIdentifier == null || _useLODAssets == null)
            {
                DetermineLODOnClient();
            }
            
            _assetLODMapping = new Dictionary<string, string>();
        }

        /// <summary>
        /// Example: a 1024 MB device gets "_lod0", while a 2048 MB device not flagged low-end gets
        /// the empty suffix; LOD lookups are switched on either way.
        /// </summary>
        private void DetermineLODOnClient()
        {
            if (SystemInfo.systemMemorySize <= SYSTEM_MEMORY_SIZE_HIGH_MEGABYTES || DeviceUtils.Instance.IsLowEndDevice)
            {
                _deviceTierIdentifier = ASSET_LOD_DEVICE_TIER_LOW;
            }
            else
            {
                _deviceTierIdentifier = string.Empty;
            }
            
            _useLODAssets = true;
        }

        /// <summary>
        /// Fills the tier and flag from the protobuf cache at CachePath and reports whether a
        /// cached message was found.
        /// </summary>
        private bool RetrieveFromCache()
        {
            AssetLODDeviceTierCacheMessage msg = _deviceTierCache.ReadFromCache();
            if (msg != null)
            {
                _deviceTierIdentifier = msg.deviceTierIdentifier;
                _useLODAssets = msg.useLodAssets;
                return true;
            }
            return false;
        }
        
        private void SaveToCache(string deviceTierIdentifier, bool useLodAssets)
        {
            if (_deviceTierCache == null)
            {
                return;
            }
            AssetLODDeviceTierCacheMessage msg = new AssetLODDeviceTierCacheMessage(deviceTierIdentifier, useLodAssets);
            _deviceTierCache.WriteToCache(msg);
        }

        public string GetAssetKey(string assetKey)
        {
            // With LOD assets off, keys pass through unchanged and nothing is memoized.
            if (!_useLODAssets.Value)
            {
                return assetKey;
            }
            
            if (_assetLODMapping.ContainsKey(assetKey))
            {
                return _assetLODMapping[assetKey];
            }

            // Example with tier "_lod0": "ui/hero.png" becomes "ui/hero_lod0.png", and if the
            // manifest has no entry for it the original key is kept. With the empty tier the
            // candidate equals the key itself.
            var lodAssetKey = GetAssetLODName(assetKey);
            if (!AssetLODExists(lodAssetKey))
            {
                lodAssetKey = assetKey;
            }
            _assetLODMapping[assetKey] = lodAssetKey;

            return lodAssetKey;
        }

        private string GetAssetLODName(string assetKey)
        {
            var extension = IO.Path.GetExtension(assetKey);
            // A key with no extension gets an empty extension, so the suffix is simply appended:
            // "hero" becomes "hero_lod0".
            var assetKeyWithoutExtension = assetKey.Substring(0, assetKey.Length - extension.Length);
            return assetKeyWithoutExtension + _deviceTierIdentifier + extension;
        }

        private bool AssetLODExists(string assetKey)
        {
            var info = _manifest.AssetMetaInfoForAssetKey(assetKey);
            return info != null;
        }
    }
}
