/*
 * Builds a plain AssetManifest with no asset location manifest.
 */
using UnityEngine;

namespace Belsavel.Core
{
	public static class AssetManifestFactory
	{
		public static AssetManifest MakeAssetManifest(AssetBundleManifest bundleManifest)
		{
			return new AssetManifest(bundleManifest);
		}
	}
}
