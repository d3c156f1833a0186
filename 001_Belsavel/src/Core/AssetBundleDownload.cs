using UnityEngine;

namespace Belsavel.Core
{
	public class AssetBundleDownload : Download
	{
		private const int kDefaultVersion = 1;
		private const int kNoVersion = -1;

		private int _version;
		private Hash128 _hash;

		public AssetBundleDownload(string url, int version = kDefaultVersion) : base(url)
		{
			_version = version;
		}

		public AssetBundleDownload(string url, Hash128 hash) : base(url)
		{
			_version = kNoVersion;
			_hash = hash;
		}

		public Hash128 Hash
		{
			get
			{
				return _hash;
			}
		}

		public override int BytesDownloaded
		{
			get
			{
				return 0;
			}
		}

		protected override WWW CreateRequest(string url)
		{
			// Only the hash constructor sets kNoVersion, so that case selects the hash overload.
			if(_version == kNoVersion)
			{
				return WWW.LoadFromCacheOrDownload(url, _hash);
			}
			else
			{
				return WWW.LoadFromCacheOrDownload(url, _version);
			}
		}
	}
}
