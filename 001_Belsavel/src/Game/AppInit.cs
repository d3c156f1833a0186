/*
 * Unity component that wires the app into the shared startup sequence. Awake sets up crash
 * reporting, subscribes to the end of shared init, asks for permissions and installs the app's
 * model loader and change event factory; Start sets up the analytics logger and its trackers. When
 * shared init reports it is done, the callback registers the app's implementations with many
 * shared managers and factories and starts package downloads. OnDestroy removes the subscription
 * so the callback can't run for a destroyed component.
 */
using System;
using Belsavel.Core.Initialization;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.Packages;
using Belsavel.Social;
using Belsavel.GlobalCraftQueue;
using Belsavel.CellBoard;
using Belsavel.Rewards;
using Belsavel.Game;
using Belsavel.InputHandling;
using Belsavel.Loot;
using Belsavel.JalneLio;
using Belsavel.Currency;
using Belsavel.CurrencyShop;
using Belsavel.UI;
using Belsavel.DailyBonus;
using UnityEngine;
using Belsavel.LimitedTimeSpaces;
using Belsavel.LimitedTimeEvents;
using Belsavel.ReplayEvent;
using Belsavel.Gate;
using Belsavel.BundlePacks;
using Belsavel.Rewards.FlyingObject;

namespace Belsavel.Game
{
    public class AppInit : MonoBehaviour
    {
        /// <summary>
        /// Awake runs before this component's Start, so the crash reporter, the shared init
        /// subscription and the model loader are in place before the trackers are set up. The
        /// delegate is set before the first user flow begins.
        /// </summary>
        void Awake()
        {
            CrashReporterController.Instance.SetDelegate(new CrittercismDelegate());
            CrashReporterController.Instance.BeginUserflow("App Start");
            CrashReporterController.Instance.BeginUserflow("App LoginStart");
            
            // Subscribed here and removed in OnDestroy; the callback does the bulk of the app's
            // registration.
            SharedInit.OnSharedInitFinished += SharedInitFinishedCallback;
            PermissionsRequester.Instance.AskForGeneralPermissions();
            
            // Supplies the loader whose LoadModels runs the core loader and then binds the app
            // models.
            GameContextModelLoaderFactory.SetGameContextModelLoader(new AppGameContextModelLoader());
            ChangeEvents.AppChangeEventFactoryInit.Init();
        }
        
        void Start()
        {
            SetupJalneLioTrackers();
        }
        
        /// <summary>
        /// Without this removal the event would keep a reference to the destroyed component and
        /// could still invoke its callback.
        /// </summary>
        void OnDestroy()
        {
            SharedInit.OnSharedInitFinished -= SharedInitFinishedCallback;
        }
        
        /// <summary>
        /// Configures shared systems with app implementations. Where a manager is both configured
        /// and started, configuration comes first: the package reporter and assistant are
        /// registered before StartDownloading, and the loot drop handler factory is set before
        /// LootManager is put in the Registry.
        /// </summary>
        void SharedInitFinishedCallback()
        {
            AppHooks.RegisterHooks();
            AppCriteria.RegisterCriteria();
            CellMessageFactory.SetCellMessageType(typeof(AppCellMessage));
           
            AssetRegistry.Instance.Initialize();

            // The content packages the server lists download in the background once the server's asset
            // manifest is loaded, or at once if it already is.
            PackageManager.Instance.RegisterPackageReporter(new CriteriaFilteredPackageReporter(GameContextModel<ContentPackagesMessage, ContentPackages>.Instance));
            PackageManager.Instance.RegisterPackageManagerAssistant(new DefaultPackageManagerAssistant());
            PackageManager.Instance.StartDownloading();

            GlobalCraftQueueManagerFactory.SetGlobalCraftQueueManager(new AppGlobalCraftQueueManager());
                       
            // Sets the app's position finder and an auto-collect duration of 3.0 on the shared
            // interactive reward manager.
            InteractiveRewardManager.Instance.positionFinder = new AppInteractiveRewardPositionFinder();
            InteractiveRewardManager.Instance.interactiveRewardAutoCollectDuration = 3.0f;
            
            FlyingObjectTargetFactoryManager.SetFactory(new AppFlyingObjectTargetFactory());
            FlyingObjectConfigFactoryManager.SetFactory(new AppFlyingObjectConfigFactory());
            
            DebounceManager.Instance.DebounceDelay = 0.3f;

            CurrencyConverterFactory.SetCurrencyConverter(new AppCurrencyConverter());

            // Needed for S8Loot.Dll in LootManager.HandleChange
            ItemLootListFactory.SetItemLootList(GameContextModel<AppItemLootDictionaryMessage, AppItemLootList>.Instance);

            // LayerMask.NameToLayer returns -1 for a layer name the project doesn't define, and
            // that -1 would be what goes into the exclude set.
            Cell.gameObjectLayerChangeExcludeSet.Add(LayerMask.NameToLayer("CTAs"));
            Cell.gameObjectLayerChangeExcludeSet.Add(LayerMask.NameToLayer("Doobers"));
            
            // The social platform utilities are initialized before the authentication helper is
            // set on them.
            SocialPlatformUtils.Instance.Initialize();
            AppFacebookHandler.Instance.Initialize();
            SocialPlatformUtils.Instance.SetSocialPlatformAuthenticationHelper(new AppSocialPlatformAuthenticationHelper());
            SceneChangeResettableManager.Instance.Initialize();
            
            BundlePacksManager.Instance.Initialize(new AppBundlePackStrategy());
            LootManager.Instance.lootDropHandlerFactory = new AppLootDropHandlerFactory();
            // Makes LootManager available under the string key ILootManager.
            Registry<ILootManager>.Instance.Register("ILootManager", LootManager.Instance);
            
            CurrencyPackageConverterFactory.SetCurrencyPackageConverter(new AppCurrencyPackageConverter());
            CurrencyPackageFactory.Instance = new AppCurrencyPackageFactory();
            
            MysteryCrateHelper.Initialize();
            
            AppTimedOrderSetManager.Instance.InitializeSingleton();

            DailyBonusHandlerFactory.SetDailyBonusHandler(new AppDailyBonusHandler());
            UI3DDecorationNodesGeneratorFactory.SetUIDecorationNodesGenerator(new AppUI3DDecorationNodesGenerator());
            
            AppRepairOrderSetManager.Instance.Initialize();

            // Event, replay and gate managers get their app delegates last, once every factory and
            // manager above is configured.
            LimitedTimeEventManager.Instance.Configure(new AppLimitedTimeEventDelegate());
            ReplayEventManager.Instance.SetupWithDelegate(new AppReplayEventDelegate());
            GateManager.Instance.SetupWithDelegate(new AppGateDelegate());
        }

        /// <summary>
        /// Chooses the logger environment, then registers each tracker under a category key, some
        /// given as literals and some as constants on the tracker class.
        /// </summary>
        void SetupJalneLioTrackers()
        {
            // Needed for JalneLio Tracking upon App Quitting, LootManager.Setup()
            if (AppConfig.Instance.Environment == BuildEnvironment.Production)
            {
                S8Logger.Instance.SetupWithEnvironment(JalneLioEnv.JalneLioEnvProd);
            }
            else
            {
                S8Logger.Instance.SetupWithEnvironment(JalneLioEnv.JalneLioEnvQA);
            }

            // A breadcrumb before each registration shows in a crash report which step was
            // reached. Any exception ends the block and the empty catch swallows it, so trackers
            // after the failing one stay unregistered and Start returns normally.
            try
            {
                CrashReporterController.Instance.LeaveBreadcrumb("Initialize IAP Tracker");
                S8Logger.Instance.RegisterTracker(new JalneLioIAPTracker(), "com.belsavel.prod.iapv2");

                CrashReporterController.Instance.LeaveBreadcrumb("Initialize PreAuthTracker");
                S8Logger.Instance.RegisterTracker(new LogPreAuthNotificationTracker(), "com.belsavel.prod.preauth");

                CrashReporterController.Instance.LeaveBreadcrumb("Initialize Startup Time Tracker");
                S8Logger.Instance.RegisterTracker(new StartupTimeTracker(), "com.belsavel.prod.startup_time");

                CrashReporterController.Instance.LeaveBreadcrumb("Initialize FPS Tracker");
                S8Logger.Instance.RegisterTracker(new FPSClientTracker(), FPSClientTracker.CAT_FRAME_RATE);

                CrashReporterController.Instance.LeaveBreadcrumb("Initialize Stall Tracker");
                S8Logger.Instance.RegisterTracker(new StallClientTracker(), StallClientTracker.CAT_STALLS);

                CrashReporterController.Instance.LeaveBreadcrumb("Initialize Performance Diagnostics Tracker");
                S8Logger.Instance.RegisterTracker(new PerformanceDiagnosticsTracker(), PerformanceDiagnosticsTracker.CAT_PERF_DIAG);

                CrashReporterController.Instance.LeaveBreadcrumb("Initialize Download Tracker");
                S8Logger.Instance.RegisterTracker(new DownloadClientTracker(), DownloadClientTracker.CAT_DOWNLOADS);

                CrashReporterController.Instance.LeaveBreadcrumb("Initialize Dialog Tracker");
                S8Logger.Instance.RegisterTracker(new DialogJalneLioTracker(), DialogJalneLioTracker.CAT_DIALOG_DATA);

                CrashReporterController.Instance.LeaveBreadcrumb("Initialize Tutorial Tracker");
                S8Logger.Instance.RegisterTracker(new JalneLioTutorialTracker(), "com.belsavel.prod.tutorial");

                CrashReporterController.Instance.LeaveBreadcrumb("Initialize Quests Tracker");
                S8Logger.Instance.RegisterTracker(new QuestTracker(), "com.belsavel.prod.quests");

                CrashReporterController.Instance.LeaveBreadcrumb("Initialize Coin Flow Tracker");
                S8Logger.Instance.RegisterTracker(new CoinFlowTracker(), "com.belsavel.prod.coin_flows");
                // Listener setup follows the coin flow tracker's registration, and the core loop
                // utilities below likewise follow theirs.
                CoinFlowTrackUtils.InitListeners();

                CrashReporterController.Instance.LeaveBreadcrumb("Initialize Timed Order Tracker");
                S8Logger.Instance.RegisterTracker(new TimedOrderTracker(), "com.belsavel.prod.timed_order");

                CrashReporterController.Instance.LeaveBreadcrumb("Initialize Core Loop Tracker");
                S8Logger.Instance.RegisterTracker(new CoreLoopTracker(), "com.belsavel.prod.core_loop");
                CoreLoopTrackUtils.Initialize();

                S8Logger.Instance.RegisterTracker(new UptimeJalneLioTracker(), UptimeJalneLioTracker.CAT_UPTIME_DATA);
                S8Logger.Instance.RegisterTracker(new DiskSpaceJalneLioTracker(), DiskSpaceJalneLioTracker.CAT_DISK_SPACE_DATA);
                S8Logger.Instance.RegisterTracker(new JalneLioSocialSignOnTracker(), JalneLioSocialSignOnTracker.CAT_SOCIAL_SIGN_ON);
            }
            catch (Exception)
            {
            }
        }
    }
}
