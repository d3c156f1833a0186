#define ASSERTS_AS_BREADCRUMBS
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Security.Cryptography;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Belsavel.Core;
using Belsavel.Core.AppConstants;
using Belsavel.Core.Protobuf;
using Belsavel.Core.GameContext;
using Belsavel.Core.Initialization;


namespace Belsavel.Core
{
    // Load assets from Unity AssetBundles.
    public class AssetManager : MonoBehaviour, IInitializable
    {
        public const string kHasCachedManifestsKey = "assetManager.hasCachedManifests";

        private const string kResourceBundle = "Manifest/resourceManifest";
        private const string kResourceStreamingAssetsBundle = "Manifest/streamingAssetsManifest_pb";
        private const string kResourceBundleProtobuf = "Manifest/resourceManifest_pb";
        private const string kAssetMetaInfoBundleProtobufName = "assetBundleManifest_pb";
        private const string kAssetMetaInfoProtobufFileName = kAssetMetaInfoBundleProtobufName + ".bytes";

        private const string kCachedSdvHashKey = "assetmanager.cachedSdvHashKey";

        private const string kResourceLoader = "Resources";
        private const string kStreamingData = "StreamingData";
        private const string kPersistentData = "PersistentData";

        private string kBundleManifestName = "androidBootstrapDependencyManifest";
        private string kServerManifestPath = "Manifest/androidAssetBundleManifest";
        private const float kWaitForInitializationTimout = 10;
        public const float assetLoaderMinTimeBeforeUnload = 10;
        private AssetBundleManifest _dependencyManifest;
        private Dictionary<string, AssetMetaInfoMessage> _serverManifest;
        private Dictionary<string, AssetMetaInfoMessage> _clientManifest;
        private Dictionary<string, AssetMetaInfoMessage> _clientManifestStreamingAssets;
        private static readonly HashSet<string> kReservedPaths = new HashSet<string>(new [] { kResourceLoader, kStreamingData, kPersistentData });
        private AssetManifest _manifest;
        private AssetLODRegistry _LODRegistry;
        private Dictionary<string, IAssetLoader> _assetLoaders;
        private Dictionary<string, IList<DelayedAssetLoadRequest>> _downloadingAssetLoaders;
        private Dictionary<string, DownloadRequest<AssetBundle>> _pendingAssetBundleRequests;
        private int _sdvHash;
        private bool _isInitializing;
        private bool _isUnloadingUnusedAssets;
        private float _lastResourceUnloadTime;

        public static event Action OnServerManifestLoaded = () => {};
        public static event Action OnClientManifestPreloaded = () => {};

        public float assetCacheUnloadTime = assetLoaderMinTimeBeforeUnload;
        public float assetCacheUnloadTimeMemoryWarning = 1f;
        public float assetGCInterval = assetLoaderMinTimeBeforeUnload;
        public float resourceUnloadCooldown = assetLoaderMinTimeBeforeUnload;
        public bool shouldPreloadDownloadedAssetBundles = true;

        public AssetLODRegistry LODRegistry
        {
            get { return _LODRegistry; }
        }

        public static bool HasCachedManifest()
        {
            if (CachedSdvHash == 0 ||
                !DownloadManager.Instance.IsAssetBundleDownloaded(DependencyManifestUrl, CachedSdvHash) ||
                !DownloadManager.Instance.IsAssetBundleDownloaded(ServerManifestUrl, CachedSdvHash))
            {
                return false;
            }
            return true;
        }

        public bool IsInitialized
        {
            get {
                if (preloadAssetsDuringLogin && !HasLoadedServerManifest) {
                    return false;
                }

                return _manifest != null;
            }
        }

        public bool HasLoadedServerManifest
        {
            get { return _hasLoadedServerManifest; }
        }

        public bool InitializedFailed
        {
            get { return !string.IsNullOrEmpty(InitializeErrorMessage); }
        }

        public string InitializeErrorMessage
        {
            get { return _initializeErrorMessage; }
        }

        // SDV & OS dependent url.  Requests by the dependency manifest contained in an AssetBundle e.g. assetbundles/CURRENT.SDV/android/Android
        private static string DependencyManifestUrl
        {
            get { return Path.Combine(AppConfig.Instance.ContentVersion, DeviceUtils.Instance.OSName); }
        }

        // SDV dependent url.  AssetBundle requests to manifests e.g. assetbundles/CURRENT.SDV/assetBundleManifest_pb.bytes
        private static string ServerManifestUrl
        {
            get { return Path.Combine(AppConfig.Instance.ContentVersion, kAssetMetaInfoBundleProtobufName); }
        }

        private static int CachedSdvHash
        {
            get
            {
                if(_cachedSdvHash == 0)
                    _cachedSdvHash = PlayerPrefs.GetInt(kCachedSdvHashKey + "1.4");
                return _cachedSdvHash;
            }
            set
            {
                PlayerPrefs.SetInt(kCachedSdvHashKey + "1.4", value);
                _cachedSdvHash = value;
            }
        }

        private static int _cachedSdvHash = 0;

        private static AssetManager _instance;
        public static AssetManager Instance
        {
            get { return _instance; }
        }

        public static bool IsInstantiated()
        {
            return _instance != null;
        }

        #region MonoBehaviour (initialization)

        public bool disableOnGameContextUpdated = false;
        public bool periodicGarbageCollectionEnabled = false;
        public bool memoryWarningGarbageCollectionEnabled = false;
        public bool initializeOnStart = false;
        public bool preloadAssetsDuringLogin = false;
        private bool _hasLoadedServerManifest = false;
        private string _initializeErrorMessage;

        void Awake()
        {
            _instance = this;
            _initializeErrorMessage = string.Empty;
            _assetLoaders = new Dictionary<string, IAssetLoader>();
            _downloadingAssetLoaders = new Dictionary<string, IList<DelayedAssetLoadRequest>>();
            _pendingAssetBundleRequests = new Dictionary<string, DownloadRequest<AssetBundle>>();
            _LODRegistry = new AssetLODRegistry();
            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
            DeviceUtils.DidReceiveMemoryWarning += HandleDidReceiveMemoryWarning;
        }

        void Start()
        {
            if (initializeOnStart)
                Initialize();
        }
        
        void OnDestroy()
        {
            UnloadAllAssetBundles();
            GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
            DeviceUtils.DidReceiveMemoryWarning -= HandleDidReceiveMemoryWarning;
            _instance = null;
        }
        
        void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            if (disableOnGameContextUpdated)
                return;

            if (updatedKeys.ContainsKey("AppConstants"))
            {
                var sharedConstants = updatedKeys["AppConstants"] as ISharedConstants;
                if(sharedConstants != null) {
                    if(sharedConstants.SharedConstants.cacheMaximumAvailableDiskSpace > 0)
                    {
                        Caching.maximumAvailableDiskSpace = sharedConstants.SharedConstants.cacheMaximumAvailableDiskSpace;
                    }
                    if(sharedConstants.SharedConstants.cacheExpirationDelay > 0)
                    {
                        Caching.expirationDelay = sharedConstants.SharedConstants.cacheExpirationDelay;
                    }
                }
            }

            // Sdv changed, re-initialize
            if (updatedKeys.ContainsKey("SystemDataVersion") == false)
                return;
            
            var sdv = GameContextModel<string,SystemDataVersion>.Instance.SDV;
            if (string.IsNullOrEmpty(sdv))
                return;
            
            if (IsInitialized == false && _isInitializing == false)
                return;

            Initialize();
        }
        #endregion (initialization)

        #region Public methods

        public bool IsServerAsset(string prefabName)
        {
            return _serverManifest.ContainsKey(prefabName + ".prefab");
        }

        public bool IsLocalStreamingAsset(string prefabName)
        {
            return _clientManifestStreamingAssets.ContainsKey(prefabName + ".prefab");
        }

        public bool IsLocalResourcesAsset(string prefabName)
        {
            return _clientManifest.ContainsKey(prefabName + ".prefab");
        }

        public void Initialize()
        {
            var tempSdvHash = GameContextModel<string,SystemDataVersion>.Instance.SDV.GetHashCode();
            if (tempSdvHash == _sdvHash)
            {
                _hasLoadedServerManifest = true;
            }

            if (IsInitialized && tempSdvHash == _sdvHash)
                return;
            
            _sdvHash = tempSdvHash;

            AddResourceLoader();

            StartCoroutine(DownloadOrLoadManifestsFromCache());
        }

        public void InitializeBeforeLogin() {
            AddResourceLoader();

            if (preloadAssetsDuringLogin) {
                StartCoroutine(LoadManifestsFromBootstrapOrCache());
            } else {
                if (!HasCachedManifest()) {
                    StartCoroutine(LoadManifestsFromBootstrapOrCache());
                } else {
                    DownloadServerManifest();
                }
            }
        }

        public void DownloadServerManifest() {
            _sdvHash = CachedSdvHash;
            StartCoroutine(DownloadOrLoadManifestsFromCache());
        }

        IEnumerator LoadManifestsFromBootstrapOrCache()
        {
            _initializeErrorMessage = string.Empty;
            _hasLoadedServerManifest = false;
            if (HasCachedManifest()) {
                _sdvHash = CachedSdvHash;
                var dependencyManifestEnumerator = DownloadDependencyServerManifest().GetEnumerator();
                while (dependencyManifestEnumerator.MoveNext()) {
                    yield return dependencyManifestEnumerator.Current;
                }

                if (_dependencyManifest == null) {
                    yield break;
                }

                var serverManifestByteArrayContainer = new ByteArrayContainer();
                var serverManifestEnumerator = DownloadLocationServerManifest(serverManifestByteArrayContainer).GetEnumerator();
                while(serverManifestEnumerator.MoveNext()) {
                    yield return serverManifestEnumerator.Current;
                }

                if (serverManifestByteArrayContainer.byteArray == null) {
                    yield break;
                }

                _serverManifest = DeserializeManifest(serverManifestByteArrayContainer.byteArray);
            }
            else
            {
                if (!LoadBootstrappedDependencyManifest()) {
                    yield break;
                }

                if (!LoadBootstrappedServerManifest()) {
                    yield break;
                }

                _sdvHash = 0;
            }
            

            var clientManifestByteArray = ReadClientManifestBytes();

            if (clientManifestByteArray == null) {
                yield break;
            }

            _clientManifest = DeserializeManifest(clientManifestByteArray);

            var clientManifestStreamingAssetsByteArray = ReadStreamingAssetsManifestBytes();
            _clientManifestStreamingAssets = DeserializeManifest(clientManifestStreamingAssetsByteArray);

            _manifest = AssetManifestFactory.MakeAssetManifest(_dependencyManifest);
            _manifest.UpdateLocationManifest(_serverManifest, _clientManifest, _clientManifestStreamingAssets);

            _LODRegistry.Configure(_manifest);

            OnClientManifestPreloaded();
            
            CancelInvoke();
            InvokeRepeating("GarbageCollectLoadedAsset", assetGCInterval, assetGCInterval);
        }

        private bool LoadBootstrappedDependencyManifest() {
            _dependencyManifest = null;
            var bootDependency = Resources.Load<TextAsset>(kBundleManifestName);
            if (bootDependency != null) {
                var manifest = AssetBundle.LoadFromMemory(bootDependency.bytes);
                _dependencyManifest = manifest.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
                manifest.Unload(false);

                CrashReporterController.Instance.LeaveBreadcrumb(string.Format("Loaded bootstrapped dependency manifest"));
            } else {
                var error = "No Manifest";
                _initializeErrorMessage += error;
                CrashReporterController.Instance.LeaveBreadcrumb(string.Format("Failed loading bootstrapped dependency manifest: {0}", error));
                return false;
            }

            return true;
        }

        private bool LoadBootstrappedServerManifest() {            
            var serve = Resources.Load<TextAsset>(kServerManifestPath);
            if (serve != null) {
                _serverManifest = DeserializeManifest(serve.bytes);

                CrashReporterController.Instance.LeaveBreadcrumb(string.Format("Loaded bootstrapped server manifest"));
            } else {
                var error = "No Manifest";
                _initializeErrorMessage += error;
                CrashReporterController.Instance.LeaveBreadcrumb(string.Format("Failed loading bootstrapped server manifest: {0}", error));
                return false;
            }

            return true;
        }

        byte[] ReadClientManifestBytes() {
            var clientManifest = Resources.Load<TextAsset>(kResourceBundleProtobuf);

            // This call can fail if the initial bootstrap does not contain all the
            // locally required manifests.
            if (clientManifest == null) {
                CrashReporterController.Instance.LeaveBreadcrumb(string.Format("AssetManager InternalInitialize - client manifest not loaded properly. Path: {0}", kResourceBundleProtobuf));

                return null;
            }

            return clientManifest.bytes;
        }        

        IEnumerable DownloadDependencyServerManifest() {
            var request = DownloadManager.Instance.DownloadAssetBundle(DependencyManifestUrl, _sdvHash);
            yield return StartCoroutine(request);

            _dependencyManifest = null;

            if (request.DownloadAsset != null) {
                var manifestBundle = request.DownloadAsset;

                _dependencyManifest = manifestBundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
                CrashReporterController.Instance.LeaveBreadcrumb(string.Format("Downloaded dependency server manifest"));
            } else {
                var error = "No Manifest";
                if (request.Error != null) {
                    error = request.Error;
                }
                _initializeErrorMessage += error;
                CrashReporterController.Instance.LeaveBreadcrumb(string.Format("Failed downloading dependency server manifest: {0}", error));
                yield break;
            }
        }

        IEnumerable DownloadLocationServerManifest(ByteArrayContainer serverManifestByteArrayContainer) {
            var assetManifestRequest = DownloadManager.Instance.DownloadAssetBundle(ServerManifestUrl, _sdvHash);
            yield return StartCoroutine(assetManifestRequest);

            serverManifestByteArrayContainer.byteArray = null;
            if (assetManifestRequest.DownloadAsset != null) {
                var bundle = assetManifestRequest.DownloadAsset;

                TextAsset serverManifestBytes = bundle.LoadAsset<TextAsset>(kAssetMetaInfoProtobufFileName);
                serverManifestByteArrayContainer.byteArray = serverManifestBytes.bytes;
                CrashReporterController.Instance.LeaveBreadcrumb(string.Format("Downloaded location server manifest"));
            } else {
                var error = "No Manifest";
                if (assetManifestRequest.Error != null) {
                    error = assetManifestRequest.Error;
                }
                _initializeErrorMessage += error;
                CrashReporterController.Instance.LeaveBreadcrumb(string.Format("Failed downloading location server manifest: {0}", error));
                yield break;
            }
        }

        byte[] ReadStreamingAssetsManifestBytes() {
            var streamingAssets = Resources.Load<TextAsset>(kResourceStreamingAssetsBundle);
            byte[] streamingAssetsByteArray;

            if(streamingAssets != null)
            {
                streamingAssetsByteArray = streamingAssets.bytes;
                CrashReporterController.Instance.LeaveBreadcrumb(string.Format("Read streaming assets manifest bytes"));
            }
            else
            {
                CrashReporterController.Instance.LeaveBreadcrumb(string.Format("Streaming asset bundle not found"));
                streamingAssetsByteArray = null;
            }
            return streamingAssetsByteArray;
        }

        IEnumerator WaitForInitializationToFinish() {
            // Yield so us waiting coroutines get a chance to register.
            yield return 0;

            var timeoutTime = Time.time + kWaitForInitializationTimout;
            while (_isInitializing && Time.time < timeoutTime) {
                yield return new WaitForSeconds(0.5f);
            }
        }

        IEnumerator DownloadOrLoadManifestsFromCache()
        {
            if (_isInitializing) {
                yield return StartCoroutine(WaitForInitializationToFinish());

                // We waited for other initialization to finish, check again and just wait if we are locked.
                if (_isInitializing) {
                    yield break;
                }
            }

            _isInitializing = true;
            _initializeErrorMessage = string.Empty;

            var dependencyManifestEnumerator = DownloadDependencyServerManifest().GetEnumerator();
            while (dependencyManifestEnumerator.MoveNext()) {
                yield return dependencyManifestEnumerator.Current;
            }

            if (_dependencyManifest == null) {
                _isInitializing = false;
                yield break;
            }

            var serverManifestByteArrayContainer = new ByteArrayContainer();
            var serverManifestEnumerator = DownloadLocationServerManifest(serverManifestByteArrayContainer).GetEnumerator();
            while (serverManifestEnumerator.MoveNext()) {
                yield return serverManifestEnumerator.Current;
            }

            if (serverManifestByteArrayContainer.byteArray == null) {
                _isInitializing = false;
                yield break;
            }

            byte[] clientManifestByteArray = null;
            if (_clientManifest == null) {
                clientManifestByteArray = ReadClientManifestBytes();
            }
            byte[] clientManifestStreamingAssetsByteArray = null;
            if (_clientManifestStreamingAssets == null) {
                clientManifestStreamingAssetsByteArray = ReadStreamingAssetsManifestBytes();
            }

            var processor = ThreadEventProcessor.Instance;
            var thread = new Thread(delegate ()
            {
                _serverManifest = DeserializeManifest(serverManifestByteArrayContainer.byteArray);
                if (_clientManifest == null && clientManifestByteArray != null) {
                    _clientManifest = DeserializeManifest(clientManifestByteArray);
                }
                if (_clientManifestStreamingAssets == null && clientManifestStreamingAssetsByteArray != null) {
                    _clientManifestStreamingAssets = DeserializeManifest(clientManifestStreamingAssetsByteArray);
                }

                processor.AddAction(() =>
                {
                    _manifest = AssetManifestFactory.MakeAssetManifest(_dependencyManifest);
                    _manifest.UpdateLocationManifest(_serverManifest, _clientManifest, _clientManifestStreamingAssets);

                    CancelInvoke();
                    InvokeRepeating("GarbageCollectLoadedAsset", assetGCInterval, assetGCInterval);

                    CachedSdvHash = _sdvHash;
                    _hasLoadedServerManifest = true;
                    _isInitializing = false;

                    _LODRegistry.Configure(_manifest);

                    OnServerManifestLoaded();
                    CrashReporterController.Instance.LeaveBreadcrumb(string.Format("AssetManager loaded manifests"));
                });
            });
            thread.Start();
        }

        void AddResourceLoader()
        {    
            if (_assetLoaders.ContainsKey(kResourceLoader))
                return;
            var resourcesLoader = new ResourcesLoader(kResourceLoader);
            _assetLoaders[kResourceLoader] = resourcesLoader;
        }

        //<class and prefab>.<prefab name>
        public AssetLoadRequest LoadAsset(string assetKey, Type type = null, bool downloadIfNecessary = true)
        {
            if (_manifest == null) {
                return CreateAssetLoadRequestError("Trying to load an asset before the asset manager is initialized");
            }
            if (assetKey == null) {
                return CreateAssetLoadRequestError("Trying to load a null asset");
            }

            var possibleOverriddenKey = _LODRegistry.GetAssetKey(assetKey);

            string assetLoaderName = AssetLoaderNameFromAssetKey(possibleOverriddenKey);
            string assetPath = AssetPathFromAssetKey(possibleOverriddenKey);
            if (assetLoaderName == null || assetPath == null)
                return CreateAssetLoadRequestError(string.Format("The asset was not found in the location manifest.\nAsset: {0}", assetKey));

            if (IsLoaderFullyLoaded(assetLoaderName)) {
                UpdateLastAccessTime(assetLoaderName);
                if (GameContextModel<ISharedConstants, SharedConstants>.Instance.HasData() &&
                    GameContextModel<ISharedConstants, SharedConstants>.Instance.UseAsyncLoading) {
                    return _assetLoaders[assetLoaderName].LoadAssetAsync(assetPath, type);
                } else {
                    return _assetLoaders[assetLoaderName].LoadAsset(assetPath, type);
                }
            }

            if (downloadIfNecessary || IsLoaderFinishedDownloading(assetLoaderName)) {
                var loadRequest = new DelayedAssetLoadRequest(assetPath, type);
                if (_downloadingAssetLoaders.ContainsKey(assetLoaderName)) {
                    _downloadingAssetLoaders[assetLoaderName].Add(loadRequest);
                }
                else {
                    _downloadingAssetLoaders[assetLoaderName] = new List<DelayedAssetLoadRequest>();
                    _downloadingAssetLoaders[assetLoaderName].Add(loadRequest);
                    StartCoroutine(LoadAssetBundle(assetLoaderName));
                }

                return loadRequest;
            } else {
                return CreateAssetLoadRequestError(string.Format("Asset is not on client and won't be downloaded.\nAsset:{0}", assetKey));
            }
        }

        public AssetLoadRequest LoadLocalAssetAsync(string assetKey) {
            if (_manifest == null) {
                return CreateAssetLoadRequestError("Trying to load an asset before the asset manager is initialized");
            }
            if (assetKey == null) {
                return CreateAssetLoadRequestError("Trying to load a null asset");
            }

            var possibleOverriddenKey = _LODRegistry.GetAssetKey(assetKey);

            var assetLoaderName = AssetLoaderNameFromAssetKey(possibleOverriddenKey);
            var assetPath = AssetPathFromAssetKey(possibleOverriddenKey);
            if (assetLoaderName == null || assetPath == null) {
                return CreateAssetLoadRequestError(string.Format("The asset was not found in the location manifest.\nAsset: {0}", assetKey));
            }

            if (!IsLoaderFullyLoaded(assetLoaderName)) {
                return CreateAssetLoadRequestError(string.Format("The asset was not loaded in memory (not in resources or preloaded).\nAsset: {0}", assetKey));
            }

            UpdateLastAccessTime(assetLoaderName);
            return _assetLoaders[assetLoaderName].LoadAssetAsync(assetPath, null);
        }

        private void UpdateLastAccessTime(string assetLoaderName) {
            IAssetLoader assetLoader = null;
            if (_assetLoaders.TryGetValue(assetLoaderName, out assetLoader)) {
                assetLoader.UpdateLastAccessTime();
            }

            var dependencies = _manifest.AssetBundleDependencies(assetLoaderName);
            if (dependencies != null) {
                foreach (var dep in dependencies) {
                    IAssetLoader dependencyLoader = null;
                    if (_assetLoaders.TryGetValue(dep, out dependencyLoader)) {
                        dependencyLoader.UpdateLastAccessTime();
                    }
                }
            }
        }

        private AssetLoadRequestError CreateAssetLoadRequestError(String error)
        {
            return new AssetLoadRequestError(error);
        }

        public IAsyncRequest CacheLoader(string loaderName, bool cacheAfterDownloading, bool includeDependencies)
        {
            if (_manifest == null || loaderName == null)
                return null;
            
            if (includeDependencies ? IsLoaderFinishedDownloadingIncludingDependencies(loaderName) : IsLoaderFinishedDownloading(loaderName)) {
                return null;
            }
            
            var assetLoaderDownloadRequests = new List<IAsyncRequest>();
            if (!_assetLoaders.ContainsKey(loaderName)) {
                var wasPending = _pendingAssetBundleRequests.ContainsKey(loaderName);
                var downloadRequest = DownloadAssetBundle(loaderName);
                if (cacheAfterDownloading) {
                    StartCoroutine(LoadDownloadingAsset(loaderName, downloadRequest));
                } else if (!wasPending) {
                    StartCoroutine(UnloadDownloadingAsset(loaderName, downloadRequest));
                }
                assetLoaderDownloadRequests.Add(new AssetLoaderDownloadRequest(downloadRequest));
            }

            if (includeDependencies) {
                foreach (var dependencyName in _manifest.AssetBundleDependencies(loaderName)) {
                    if (!_assetLoaders.ContainsKey(dependencyName)) {
                        var dependencyWasPending = _pendingAssetBundleRequests.ContainsKey(dependencyName);
                        var downloadRequest = DownloadAssetBundle(dependencyName);
                        assetLoaderDownloadRequests.Add(downloadRequest);
                        if (cacheAfterDownloading) {
                            StartCoroutine(LoadDownloadingAsset(dependencyName, downloadRequest));
                        } else if (!dependencyWasPending) {
                            StartCoroutine(UnloadDownloadingAsset(dependencyName, downloadRequest));
                        }
                    }
                }
            }
            
            var requestsLoader = new BatchAsyncRequest(assetLoaderDownloadRequests);
            return requestsLoader;
        }

        public IAssetLoader GetCachedLoader(string loaderName)
        {
            IAssetLoader assetLoader = null;
            _assetLoaders.TryGetValue(loaderName, out assetLoader);
            return assetLoader;
        }
        List<IAsyncRequest> LoadDependenciesForAssetLoader(string loaderName) {            
            if(string.IsNullOrEmpty(loaderName))
                return new List<IAsyncRequest>();

            var dependencies = _manifest.AssetBundleDependencies(loaderName);
            var requests = new List<IAsyncRequest>(dependencies.Length + 1);
            for (int i = 0; i < dependencies.Length; ++i) {
                var assetLoaderName = dependencies[i];
                if (_assetLoaders.ContainsKey(assetLoaderName))
                    continue;
                
                var request = DownloadAssetBundle(assetLoaderName);
                requests.Add(request);
                    
                StartCoroutine(LoadDownloadingAsset(assetLoaderName, request));
            }

            return requests;
        }
        
        IEnumerator LoadAssetBundle(string loaderName)
        {
            if (string.IsNullOrEmpty(loaderName))
                yield break;

            var dependencies = _manifest.AssetBundleDependencies(loaderName);
            var requests = LoadDependenciesForAssetLoader(loaderName);

            if (!_assetLoaders.ContainsKey(loaderName))
            {
                var downloadRequest = DownloadAssetBundle(loaderName);
                StartCoroutine(LoadDownloadingAsset(loaderName, downloadRequest));
                requests.Add(downloadRequest);
            }

            var processRequest = new WaitUntilAssetBundleLoadersProcessed(loaderName, dependencies, _pendingAssetBundleRequests);
            while(processRequest.MoveNext()) {
                yield return null;
            }

            if (IsLoaderFullyLoaded(loaderName))
            {
                IList<DelayedAssetLoadRequest> delayedRequests = null;
                if (_downloadingAssetLoaders.TryGetValue(loaderName, out delayedRequests))
                {
                    UpdateLastAccessTime(loaderName);

                    foreach (var request in delayedRequests)
                    {
                        if (GameContextModel<ISharedConstants, SharedConstants>.Instance.HasData() &&
                            GameContextModel<ISharedConstants, SharedConstants>.Instance.UseAsyncLoading)
                        {
                            request.DelayedLoadRequest = _assetLoaders[loaderName].LoadAssetAsync(request.AssetName, request.AssetType);
                        } else {
                            request.DelayedLoadRequest = _assetLoaders[loaderName].LoadAsset(request.AssetName, request.AssetType);
                        }
                    }
                }
            } else {
                CrashReporterController.Instance.LeaveBreadcrumb(string.Format("AssetManager#LoadAssetBundle - failed to load {0}", loaderName));
                foreach (var request in _downloadingAssetLoaders[loaderName])
                {
                    CrashReporterController.Instance.LeaveBreadcrumb(string.Format("Failed to load asset {0}, from loader {1}", request.AssetName, loaderName));
                    request.CancelRequest();
                }
            }

            _downloadingAssetLoaders.Remove(loaderName);
        }

        IEnumerator LoadDownloadingAsset(string loaderName, DownloadRequest<AssetBundle> downloadRequest)
        {
            yield return StartCoroutine(downloadRequest);
            if (downloadRequest.Error == null)
            {
                var loader = AssetBundleLoaderFactory.MakeAssetBundleLoader(downloadRequest.DownloadAsset, loaderName);
                AddAssetLoader(loader);
            } else {
                CrashReporterController.Instance.LeaveBreadcrumb(string.Format("Failed to download {0}. Error: {1}", loaderName, downloadRequest.Error));
            }

            _pendingAssetBundleRequests.Remove(loaderName);
        }

        IEnumerator UnloadDownloadingAsset(string loaderName, DownloadRequest<AssetBundle> downloadRequest) {
            if (_pendingAssetBundleRequests.ContainsKey(loaderName) && _pendingAssetBundleRequests[loaderName] != downloadRequest) {
                // A different request for this bundle is already pending and is handled by its own coroutine,
                // so we intentionally quit early.
                yield break;
            }

            yield return StartCoroutine(downloadRequest);
            _pendingAssetBundleRequests.Remove(loaderName);

            if (downloadRequest.Error != null) {
                yield break;
            }

            var bundle = downloadRequest.DownloadAsset;
            if (bundle == null) {
                yield break;
            }

            bundle.Unload(true);
        }

        public bool IsLoaderFinishedDownloading(string name)
        {
            if (!IsInitialized)
                return false;

            if (kReservedPaths.Contains(name))
                return true;

            if (DownloadManager.Instance.IsAssetBundleDownloaded(name, _manifest.AssetBundleHash(name)))
                return true;

            return false;
        }

        public bool IsLoaderFinishedDownloadingIncludingDependencies(string name)
        {
            var dependencies = _manifest.AssetBundleDependencies(name);
            if (!IsLoaderFinishedDownloading(name))
                return false;

            foreach (var dependency in dependencies)
            {
                if (!IsLoaderFinishedDownloading(dependency))
                    return false;
            }

            return true;
        }

        public bool IsAssetDownloaded(string assetName)
        {
            string loaderName = AssetLoaderNameFromAssetKey(assetName);
            return IsLoaderFinishedDownloading(loaderName);
        }

        public bool IsLoaderFullyLoaded(string name)
        {
            var dependencies = _manifest.AssetBundleDependencies(name);
            if (!_assetLoaders.ContainsKey(name))
                return false;

            foreach (var dependency in dependencies)
            {
                if (!_assetLoaders.ContainsKey(dependency))
                    return false;
            }

            return true;
        }

        DownloadRequest<AssetBundle> DownloadAssetBundle(string assetBundleName)
        {
            if (_pendingAssetBundleRequests.ContainsKey(assetBundleName))
                return _pendingAssetBundleRequests[assetBundleName];
            
            var assetLoaderLocation = _manifest.AssetBundleLocationForAssetBundleName(assetBundleName);
            if (string.IsNullOrEmpty(assetLoaderLocation))
                return new DownloadRequestError<AssetBundle>(string.Format("Path is empty name: {0}", assetBundleName));

            var hash = _manifest.AssetBundleHash(assetBundleName);
            var request = DownloadManager.Instance.DownloadAssetBundle(assetLoaderLocation, hash);

            _pendingAssetBundleRequests[assetBundleName] = request;

            return request;
        }

        public string AssetLoaderNameFromAssetKey(string assetKey)
        {
            var metaInfo = _manifest.AssetMetaInfoForAssetKey(assetKey);
            if (metaInfo != null)
                return metaInfo.bundleName;

            return null;
        }

        string AssetPathFromAssetKey(string assetKey)
        {
            var metaInfo = _manifest.AssetMetaInfoForAssetKey(assetKey);
            if (metaInfo != null)
                return metaInfo.assetPath;

            return null;
        }


        Dictionary<string, AssetMetaInfoMessage> DeserializeManifest(byte[] bytes)
        {
#if UNITY_EDITOR
            Belsavel.StormLog.Configure(DeviceLogLevel.ALL);
#endif
            if (bytes == null) {
                Debug.Log("AssetManager DeserializeManifest - null bytes passed. (Most likely the asset to deserialize does not exist");
                return new Dictionary<string, AssetMetaInfoMessage>();
            }

            try {
                var manifestDictionaryMessage = ProtobufMessage.Deserialize<AssetMetaInfoDictionaryMessage>(bytes);
                var manifestDictionary = manifestDictionaryMessage.data;
                return manifestDictionary;
            } catch(Exception e) {
                var error = "DeserializeManifest - failed deserialize: " + e.Message;
                SLog.LogError(error);
                StormAssertion.AssertAlways(error);
            }
            return new Dictionary<string, AssetMetaInfoMessage>();
        }

        void AddAssetLoader(IAssetLoader loader)
        {
            if (shouldPreloadDownloadedAssetBundles)
            {
                StartCoroutine(loader.PreloadAssets());
            }
            _assetLoaders[loader.Name] = loader;
        }

        public bool UnloadAsset(string assetKey)
        {
            if (_assetLoaders == null)
                return false;

            var possibleOverriddenKey = _LODRegistry.GetAssetKey(assetKey);

            var assetLoaderName = AssetLoaderNameFromAssetKey(possibleOverriddenKey);
            var assetPath = AssetPathFromAssetKey(possibleOverriddenKey);
            if (string.IsNullOrEmpty(assetLoaderName) || string.IsNullOrEmpty(assetPath))
                return false;

            IAssetLoader assetLoader = null;
            if (_assetLoaders.TryGetValue(assetLoaderName, out assetLoader))
                return assetLoader.UnloadAsset(assetPath);

            return false;
        }

        public bool UnloadAndRemoveAssetBundleIfPossible(string assetBundleName)
        {
            if (_assetLoaders == null)
                return false;

            IAssetLoader assetLoader = null;
            if (_assetLoaders.TryGetValue(assetBundleName, out assetLoader)) {
                if (assetLoader.LastAccessTime < Time.time - assetLoaderMinTimeBeforeUnload) {
                    assetLoader.Unload();
                    _assetLoaders.Remove(assetBundleName);
                } else {
                    return false;
                }
            }

            return true;
        }

        void HandleDidReceiveMemoryWarning()
        {
            if (!memoryWarningGarbageCollectionEnabled) {
                return;
            }

            UnloadAssetsPastUnloadTime(assetCacheUnloadTimeMemoryWarning);
        }

        void GarbageCollectLoadedAsset()
        {
            if (!periodicGarbageCollectionEnabled) {
                return;
            }

            UnloadAssetsPastUnloadTime(assetCacheUnloadTime);
        }

        void UnloadAssetsPastUnloadTime(float unloadTime) {
            if (_assetLoaders != null) {
                var allKeys = new List<string>(_assetLoaders.Keys);
                foreach(var key in allKeys) {
                    if(_assetLoaders[key].UnloadIfNecessary(unloadTime)) {
                        _assetLoaders.Remove(key);
                    }
                }
            }

            var shouldUnloadUnused = PackedSpriteCodex.Instance.RemoveExpiredReferenceSets(unloadTime);
            if (!_isUnloadingUnusedAssets) {
                if (shouldUnloadUnused || Time.time > _lastResourceUnloadTime + resourceUnloadCooldown) {
                    StartCoroutine(UnloadUnusedAssets());
                    _isUnloadingUnusedAssets = true;
                }
            }
        }

        IEnumerator UnloadUnusedAssets() {
            var unloadOperation = Resources.UnloadUnusedAssets();
            while(!unloadOperation.isDone) {
                yield return null;
            }
            _isUnloadingUnusedAssets = false;
            _lastResourceUnloadTime = Time.time;
        }

        public void UnloadAllAssetBundles(bool shouldUnloadLoader = false)
        {
            if (_assetLoaders == null)
                return;

            var allKeys = new List<string>(_assetLoaders.Keys);
            foreach(var key in allKeys) {
                _assetLoaders[key].Unload();
                if(shouldUnloadLoader) {
                    _assetLoaders.Remove(key);
                }
            }
        }

        #endregion (public methods)

        internal class ByteArrayContainer {
            public byte[] byteArray;
        }
    }
}
