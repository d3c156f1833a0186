using UnityEngine;

namespace Belsavel.Core
{
	public static class AssetMetaInfoExtensions
	{
		private static string kStreamingAssetPathPrefix = "StreamingAssets:";

		public static string GetAssetBundleLocation(string bundleLocation)
		{
			#if !UNITY_EDITOR
			if(bundleLocation.StartsWith(kStreamingAssetPathPrefix))
			{
				#if UNITY_IOS
				return BundleLocationIOS(bundleLocation);
				#else
				return BundleLocationAndroid(bundleLocation);
				#endif
			}
			#endif
			return bundleLocation;
		}
			
		public static string BundleLocationEditor(string bundleLocation)
		{
			var bundleFolder = DeviceUtils.kAndroidOsName;
			return bundleLocation.Replace(kStreamingAssetPathPrefix, "file://" + Application.streamingAssetsPath + "/" + bundleFolder);
		}

		public static string BundleLocationIOS(string bundleLocation)
		{
			return bundleLocation.Replace(kStreamingAssetPathPrefix, "file://" + Application.streamingAssetsPath + "/" + DeviceUtils.kiOSName); 
		}

		public static string BundleLocationAndroid(string bundleLocation)
		{
			return bundleLocation.Replace(kStreamingAssetPathPrefix, Application.streamingAssetsPath + "/" + DeviceUtils.kAndroidOsName); 
		}

		public static AssetMetaInfo CreateLegacyAssetMetaInfo(this AssetMetaInfoMessage message)
		{
			return new AssetMetaInfo(message.assetName, message.assetPath, message.bundleName, message.bundleLocation, message.contentVersion, message.md5);
		}
	}
}
