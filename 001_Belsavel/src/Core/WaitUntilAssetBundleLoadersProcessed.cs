/*
 * Yield instruction that waits while the loader or any of its dependency loaders still has an
 * entry in the pending-request dictionary. The dictionary is held by reference, so the wait ends
 * once its owner has removed all of those keys.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core
{
	public class WaitUntilAssetBundleLoadersProcessed : CustomYieldInstruction
	{
		private Dictionary<string, DownloadRequest<AssetBundle>> _pendingAssetBundleRequests;
		private string _loaderName;
		private string[] _dependencyLoaderNames; 

		public WaitUntilAssetBundleLoadersProcessed(string loaderName, string[] dependencyLoaderNames, Dictionary<string, DownloadRequest<AssetBundle>> pendingAssetBundleRequests)
		{
			_loaderName = loaderName;
			_dependencyLoaderNames = dependencyLoaderNames;
			_pendingAssetBundleRequests = pendingAssetBundleRequests;
		}

		private bool AllAssetBundlesLoaded
		{
			get
			{
				if(_pendingAssetBundleRequests.ContainsKey(_loaderName))
				{
					return false;
				}
				
				// With an empty dependency array, only the loader's own entry is waited on.
				foreach(string loaderName in _dependencyLoaderNames)
				{
					if(_pendingAssetBundleRequests.ContainsKey(loaderName))
					{
						return false;
					}
				}
				return true;
			}
		}

		public override bool keepWaiting
		{
			get
			{
				return !AllAssetBundlesLoaded;
			}
		}
	}
}
