/*
 * Serializable record of where an asset lives: its name, path, bundle name, bundle location,
 * content version and md5 digest.
 */
using System;

namespace Belsavel.Core
{
	///
	/// Storage Class for Asset MetaInformation.  Specifies the information required to
	/// locate, load, and resolve dependencies for bundles or resources
	/// 
	[Serializable]
	public class AssetMetaInfo
	{
		/// <summary>
		/// Arguments are assigned as given; the md5 array and the Version are kept by reference,
		/// not copied.
		/// </summary>
		public AssetMetaInfo(string assetName, string assetPath, string bundleName, string bundleLocation, System.Version contentVersion, byte[] md5)
		{
			this.assetName = assetName;
			this.assetPath = assetPath;
			this.bundleName = bundleName;
			this.bundleLocation = bundleLocation;
			this.contentVersion = contentVersion;
			this.md5 = md5;
		}

		public string assetName;
		public string assetPath;
		public string bundleName;
		public string bundleLocation;
		public System.Version contentVersion;
		public byte[] md5;
	}
}
