/*
 * An AssetManifest whose no-streaming merge ignores md5.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core
{
	public class AssetManifestEditor : AssetManifest
	{
		public AssetManifestEditor(AssetBundleManifest bundleManifest) : base(bundleManifest){}
		
		public override void UpdateLocationManifestNoStreamingAssets(Dictionary<string,AssetMetaInfoMessage> serverManifest, Dictionary<string,AssetMetaInfoMessage> clientManifest)
		{
			// Client entries overwrite the copied server entries on every shared key, with no md5
			// check, and the bundle map is rebuilt here.
			_locationManifest = new Dictionary<string, AssetMetaInfoMessage>(serverManifest);
			foreach (var assetKey in clientManifest.Keys)
			{
				_locationManifest[assetKey] = clientManifest[assetKey];
			}
			CreateBundleLocationDictionary();
		}
	}
}
