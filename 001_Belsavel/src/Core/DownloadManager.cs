using System;
using System.IO;
using UnityEngine;
using Belsavel.Core.Initialization;
using Belsavel.PerformanceTracking;

namespace Belsavel.Core
{
	public class DownloadManager : MonoBehaviour
	{
		#region Singleton. Do not edit.

		private static DownloadManager _instance;
		private static object _lock = new object();

		public static DownloadManager Instance
        {
			get
			{
				lock (_lock)
				{
					if (_instance == null)
					{
						_instance = (DownloadManager)FindObjectOfType(typeof(DownloadManager));
						if (FindObjectsOfType(typeof(DownloadManager)).Length > 1)
						{
							return _instance;
						}
						else
						{
							if (_instance == null)
							{
								var singletonObject = new GameObject();
								_instance = singletonObject.AddComponent<DownloadManager>();
								singletonObject.name = "DownloadManager";
								DontDestroyOnLoad(singletonObject);
							}
						}
					}
				}

				return _instance;
			}
		}

		public static bool IsInstantiated()
		{
			return _instance != null;
		}

		#endregion

		private const int kDefaultMaxActiveServerDownloads = 2; 
		private const int kDefaultMaxActiveStreamingAssetDownloads = 50;
		private const string kDefaultBaseUrl = "";
		private const int kDefaultVersion = 1;

		private bool _isPaused;

		private Core.AssetManagement.DownloadsContainer _downloads;
		private Core.AssetManagement.DownloadsContainer _streamingAssetsDownloads;

		[SerializeField]
		private string _baseUrl;

		public bool IsPaused
		{
			get
			{
				return _isPaused;
			}
		}

		public int MaxActiveServerDownloads
		{
			get
			{
				return kDefaultMaxActiveServerDownloads;
			}
		}

		public int MaxActiveStreamingAssetDownloads
		{
			get
			{
				return kDefaultMaxActiveStreamingAssetDownloads;
			}
		}
		
		public string ContentUrl
		{
			get
			{
				AppConfig appConfig = AppConfig.Instance;
				string osName = DeviceUtils.Instance.OSName;
				string domainName = string.Empty;

				if(appConfig.Environment == BuildEnvironment.AutomatedTest)
				{
					domainName = "content.working.qa.contenthost.example/images/" + appConfig.GameServerName + "/";
				}
				else if(appConfig.Environment == BuildEnvironment.Production) 
				{
					domainName = "static.contenthost.example/" + appConfig.GameServerName + "/images/";
				}
				else if(appConfig.Environment == BuildEnvironment.QualityAssurance)
				{
					domainName = appConfig.GameServerName + ".external-qa.contenthost.example/images/";
				}
				else // Beta plus any other un-defined environments
				{
					domainName = "content." + appConfig.Domain + "/images/" + appConfig.GameServerName + "/";
				}

				return "http://" + domainName + osName;
			}
		}

		public string BaseUrl
		{
			get
			{
				if(string.IsNullOrEmpty(_baseUrl))
				{
					_baseUrl = ContentUrl;
				}

				return _baseUrl;
			}
			set
			{
				_baseUrl = value;
			}
		}

		private void Awake()
		{
			_downloads = new Core.AssetManagement.DownloadsContainer(MaxActiveServerDownloads);
			_streamingAssetsDownloads = new Core.AssetManagement.DownloadsContainer(MaxActiveStreamingAssetDownloads);
			CrashReporterController.Instance.LeaveBreadcrumb("DownloadManagerInstantiated");
		}

		protected void OnDestroy()
		{
			_downloads.Cleanup();
			_streamingAssetsDownloads.Cleanup();
		}

		public DownloadRequest<T> DownloadAsset<T>(string fullPathToAsset, bool useBasePath = true) where T : class
		{
			string url = fullPathToAsset;
			if(useBasePath)
			{
				url = Path.Combine(BaseUrl, fullPathToAsset);
			}
			url = UrlEncodeSpaces(url);

			Download download = new Download(url);
			return QueueDownload<T>(download);
		}

		public DownloadRequest<AssetBundle> DownloadAssetBundle(string fullPathToAssetBundle, int version = kDefaultVersion)
		{
			if(string.IsNullOrEmpty(fullPathToAssetBundle))
			{
				return new DownloadRequestError<AssetBundle>("Path is empty");
			}

			string url = PathToDownload(fullPathToAssetBundle);

			Download download = new AssetBundleDownload(url, version);
			return QueueDownload<AssetBundle>(download);
		}

		public DownloadRequest<AssetBundle> DownloadAssetBundle(string fullPathToAssetBundle, Hash128 hash)
		{
			if(string.IsNullOrEmpty(fullPathToAssetBundle))
			{
				return new DownloadRequestError<AssetBundle>("Path is empty");
			}

			string url = PathToDownload(fullPathToAssetBundle);

			Download download = new AssetBundleDownload(url, hash);
			return QueueDownload<AssetBundle>(download);
		}

		private DownloadRequest<T> QueueDownload<T>(Download download) where T : class
		{
			bool shouldUseStreamingAssetsDownload = download.Url.Contains("file://");
			DownloadRequest<T> request = null;
			if(shouldUseStreamingAssetsDownload)
			{
				request = _streamingAssetsDownloads.QueueDownload<T>(download);
			}
			else
			{
				request = _downloads.QueueDownload<T>(download);
			}

			StartNextDownload();

			return request;
		}

		public bool IsAssetBundleDownloaded(string assetBundleName, Hash128 hash)
		{
			return Caching.IsVersionCached(UrlEncodeSpaces(assetBundleName), hash);
		}
		
		public bool IsAssetBundleDownloaded(string assetBundleName, int version)
		{
			return Caching.IsVersionCached(UrlEncodeSpaces(assetBundleName), version);
		}

		public void PauseDownloading()
		{
			_isPaused = true;
		}

		public void ResumeDownloading()
		{
			_isPaused = false;
			StartNextDownload();
		}

		private void StartNextDownload()
		{
			if(IsPaused)
			{
				return;
			}

			_downloads.StartNextDownload();
			_streamingAssetsDownloads.StartNextDownload();
		}

		// Helper to generate a URL to download
		// if the path is already a URL, ignore the Base URL
		private string PathToDownload(string fullPathToAssetBundle)
		{
			string url;
			if (fullPathToAssetBundle.Contains("://"))
			{
				url = fullPathToAssetBundle; 
			}
			else
			{
				url = Path.Combine(BaseUrl, fullPathToAssetBundle);

			}
			url = UrlEncodeSpaces(url);

			return url;
		}

		private string UrlEncodeSpaces(string input)
		{	
			if (input == null)
			{
				return input;
			}
			return input.Replace(" ", "%20");
		}
	}
}
