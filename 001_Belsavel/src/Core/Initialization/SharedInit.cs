using UnityEngine;
using Belsavel.Core.API;
using System;
using System.Runtime.CompilerServices;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.PerformanceTracking;
using Belsavel.Core;
using Belsavel.JalneLio;
using Belsavel.Core.SocialSignOn;

// Contains the initialization shared between all platforms.
// Includes: Configuration, context, and sets up singletons
namespace Belsavel.Core.Initialization
{
    public class SharedInit : MonoBehaviour
    {
        public string postLoginScene = null;
        public bool skipLoadingFromCache;

        private bool _loadedFullOfflineCache = false;
        private bool _advancedToGame = false;
        private bool _sharedInitFinished = false;
        private bool _preLoginInitFinished = false;
        private bool _postLoginInitFinished = false;

        public delegate void SharedInitFinishedCallback();
        public static event SharedInitFinishedCallback OnSharedInitFinished = delegate() { };
        public static event Action OnAdvancedToGame = delegate() { };
        public static event Action<string, int> OnFailedToAdvancedToGame = delegate(string arg1, int arg2) { };

        void Start()
        {            
            StartTrackingTotalLoginTime();
            StartTrackingLoadTimeComponent(LoadTimeTracker.LoadTimeComponents.InitializeManagers);

            Application.targetFrameRate = 60;

            _loadedFullOfflineCache = false;

            // This line is public so that Mono can't strip SharedHooks
            SharedHooks.RegisterHooks();

            // If we're in the SharedInit context, we are not using Enviroment Variables so Initialize the internal logger
            S8Logger.Instance.Initialize();
            Quests.QuestManager.Instance.Initialize ();

            // Initialize the PushNotificationManager. ios will show a message to the user asking for permissions, 
            // android will generate the device hash to do device to device push notifications
#if (UNITY_IOS || UNITY_ANDROID) && !SERVER
            PushNotificationManager.Instance.Initialize();
#endif
            SocialSignOnManager.Instance.Initialize();

            //Load in ApplicationLifecycle which tracks the progragm state
            ApplicationLifecycleUtils.Initialize();

            PrefabLoader.InitializeGC();
  
            if (UnityEngine.Debug.isDebugBuild && !AppConfig.Instance.HasCustomSerializedFields() && Application.CanStreamedLevelBeLoaded("SelectEnvironment"))
            {
                SceneManagerUtils.LoadSceneAdditive("SelectEnvironment");
            }

            var Api = this.gameObject.GetComponentInChildren<StormAPI>();
            if (Api == null)
                return;
            Api.Init();

            GameContextController gameContextController = this.gameObject.GetComponentInChildren<GameContextController>();
            if (gameContextController == null)
                return;

            Belsavel.Core.GameContext.GameContextModelLoaderFactory.GetGameContextModelLoader().LoadModels(gameContextController);
            InitializableObjectManager.InstantiateAndInitializeObjects("Prefabs/Initialization/Managers/PreLoginInit", false, this.transform, () =>
            {
                _preLoginInitFinished = true;
                TryAdvanceToGame();
            });

            gameContextController.Init();

            EndTrackingLoadTimeComponent(LoadTimeTracker.LoadTimeComponents.InitializeManagers, TrackingKey.kLoginTrackingKey.Key);

            if (!skipLoadingFromCache)
            {
                StartTrackingLoadTimeComponent(LoadTimeTracker.LoadTimeComponents.CacheLoader);                
                var hasLoadedFromBootstrap = PlayerPrefsX.GetBool("hasLoadedFromBootstrap");
                var isEligibleForBootstrapping = !hasLoadedFromBootstrap && LoginController.Instance.UseAsyncLogin()
                    && !LoginController.Instance.dontUseBootstrap;

                _loadedFullOfflineCache = gameContextController.TryLoadFromCache(isEligibleForBootstrapping);
                
                if (isEligibleForBootstrapping)
                {
                    PlayerPrefsX.SetBool("hasLoadedFromBootstrap", true);
                }
                EndTrackingLoadTimeComponent(LoadTimeTracker.LoadTimeComponents.CacheLoader, TrackingKey.kLoginTrackingKey.Key);
            }

            StartTrackingLoadTimeComponent(LoadTimeTracker.LoadTimeComponents.CallLoginAndFinishSharedInit);
            
            var changeEventController = this.gameObject.GetComponentInChildren<ChangeEventController>();
            if (changeEventController == null)
                return;
            changeEventController.RestoreCachedChangeEvents();
            
            LoginController.OnLoginSuccess += HandleOnLoginSuccess;
            LoginController.OnLoginError += HandleOnLoginError;
            
            if (IsEligibleForAsyncLogin())
            {
                CrashReporterController.Instance.LeaveBreadcrumb("SharedInitAsyncLoginFinished");
                LoginController.Instance.Login(false);
                SharedInitFinished(false);
                
                EndTrackingLoadTimeComponent(LoadTimeTracker.LoadTimeComponents.CallLoginAndFinishSharedInit, TrackingKey.kLoginTrackingKey.Key);
            }
            else
            {
                LoginController.Instance.Login(true);
            }
            CrashReporterController.Instance.EndUserflow("App LoginStart");
        }

        private void SharedInitFinished(bool didLogin)
        {
            InitializableObjectManager.InstantiateAndInitializeObjects("Prefabs/Initialization/Managers/PostLoginInit", didLogin, this.transform, delegate {
                _postLoginInitFinished = true;
                TryAdvanceToGame();
            });

            if (_sharedInitFinished)
                return;
            _sharedInitFinished = true;

            SendPreviousConnectionErrorChangeEventIfNecessary();

            // Initialize the Stats Monitor, don't start it until network is available
            StatsMonitorLoader.Instance.Initialize();

            OnSharedInitFinished();
            CrashReporterController.Instance.LeaveBreadcrumb ("SharedInitFinished");
        }
        
        void OnDestroy()
        {
            LoginController.OnLoginSuccess -= HandleOnLoginSuccess;
            LoginController.OnLoginError -= HandleOnLoginError;
            GameContextModelLoaderFactory.GetGameContextModelLoader().CleanUpModels();
        }

        private void HandleOnLoginSuccess(IAPIRequest request, ResponseMessage response)
        {
            if (!IsEligibleForAsyncLogin())
            {
                EndTrackingLoadTimeComponent(LoadTimeTracker.LoadTimeComponents.CallLoginAndFinishSharedInit, TrackingKey.kLoginTrackingKey.Key);
                StartTrackingLoadTimeComponent(LoadTimeTracker.LoadTimeComponents.HandleLoginSuccess);
            }
            CrashReporterController.Instance.LeaveBreadcrumb("SharedInitSyncLoginFinished");
            SharedInitFinished(true);
            if (!IsEligibleForAsyncLogin())
            {
                EndTrackingLoadTimeComponent(LoadTimeTracker.LoadTimeComponents.HandleLoginSuccess, TrackingKey.kLoginTrackingKey.Key);
            }
        }

        private void HandleOnLoginError(IAPIRequest request, ResponseMessage response)
        {
            if (!IsEligibleForAsyncLogin())
            {
                CrashReporterController.Instance.FailUserflow("App Start");
                EndTrackingLoadTimeComponent(LoadTimeTracker.LoadTimeComponents.CallLoginAndFinishSharedInit, TrackingKey.kLoginTrackingKey.Key);
            }
            
            EndTrackingTotalLoginTime();
        }

        private void TryAdvanceToGame()
        {
            if (!_preLoginInitFinished)
                return;
            if (!_postLoginInitFinished)
                return;
            if (_advancedToGame)
                return;

            CrashReporterController.Instance.LeaveBreadcrumb("Advance to game");
            if (!AssetManager.Instance.IsInitialized)
            {
                CrashReporterController.Instance.FailUserflow("App Start");

                var failureReason = Belsavel.Core.AssetManager.Instance.InitializeErrorMessage;
                int failureCode = 0;

                if (LoginController.Instance.UseAsyncLogin())
                {
                    ConnectionErrorHandler.ShowConnectionError(failureReason, failureCode);
                }
                else
                {
                    OnFailedToAdvancedToGame(failureReason, failureCode);
                }
                
                EndTrackingTotalLoginTime();
                return;
            }

            _advancedToGame = true;
            if (!String.IsNullOrEmpty(postLoginScene))
            {
                SceneManagerUtils.LoadScene(postLoginScene);
                CrashReporterController.Instance.EndUserflow("App Start");
                OnAdvancedToGame();
            }
            
            EndTrackingTotalLoginTime();
        }
        
        #region Login Tracking
        private void StartTrackingTotalLoginTime()
        {
            // Add a tracking key to track the login.
            if (PerformanceTracker.PerfTracker != null)
            {
                PerformanceTracker performanceTracker = PerformanceTracker.PerfTracker;
                performanceTracker.StartTrackingKey(TrackingKey.kLoginTrackingKey);
                performanceTracker.LoadTimeTracker.AddLoadTimeData(TrackingKey.kLaunchTrackingKey.Key, (long)(Time.realtimeSinceStartup*1000));
            }
        }
        
        private void EndTrackingTotalLoginTime()
        {
            // End tracking login
            if (PerformanceTracker.PerfTracker != null)
            {
                PerformanceTracker performanceTracker = PerformanceTracker.PerfTracker;
                performanceTracker.EndTrackingKey(TrackingKey.kLoginTrackingKey);
            }
        }
        
        private void StartTrackingLoadTimeComponent(LoadTimeTracker.LoadTimeComponents loadTimeComponent)
        {
            if (PerformanceTracker.PerfTracker != null)
            {
                PerformanceTracker.PerfTracker.StartLoadTimeComponentTracking(loadTimeComponent);
            }
        }
        
        private void EndTrackingLoadTimeComponent(LoadTimeTracker.LoadTimeComponents loadTimeComponent, string loadTimeStep)
        {
            if (PerformanceTracker.PerfTracker != null)
            {
                PerformanceTracker.PerfTracker.EndLoadTimeComponentTracking(loadTimeComponent, loadTimeStep);
            }
        }
        #endregion
        
        private void SendPreviousConnectionErrorChangeEventIfNecessary()
        {
            if (ConnectionErrorHandler.lastErrorMessage == null)
            {
                return;
            }
            
            int errorCode = ConnectionErrorHandler.lastErrorMessage.code;
            string serialized = "connectionError:" + errorCode.ToString() + ":" + ConnectionErrorHandler.lastErrorMessage.message;
            ConnectionErrorChangeEventMessage cem = new ConnectionErrorChangeEventMessage(serialized);
            ChangeEventController.Instance.AddChangeEvent(cem);
        }
        
        private bool IsEligibleForAsyncLogin()
        {
            bool hasManifest = AssetManager.HasCachedManifest() || (!LoginController.Instance.dontUseBootstrap);
            return (_loadedFullOfflineCache && hasManifest && LoginController.Instance.UseAsyncLogin());
        }
    }
}
