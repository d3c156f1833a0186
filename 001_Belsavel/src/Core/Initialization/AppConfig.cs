/*
 * Holds the runtime settings: environment, game identity, version strings, content path, and the
 * server host and API URL derived from them. Environment, device identifier and custom connect URL
 * live in an AppConfigFieldsMessage. That message is created lazily on first access, and in debug
 * builds or the editor it may be filled from PlayerPrefs or the AppConfig prefab. Host and
 * ApiConnectUrl are computed on first read and then cached. Changing Environment saves the
 * message, clears game caches, notifies listeners and quits the application.
 */
using Belsavel.PerformanceTracking;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using UnityEngine;
using System;


namespace Belsavel.Core.Initialization
{
   public class AppConfig {
      private static AppConfig _instance;

      private string _version;

      private string _contentVersion;

      private string _contentDirectory;

      private string _host;

      private string _apiConnectUrl;

      public static event Action OnAppConfigFieldsChanged = delegate {};

      private AppConfigFieldsMessage _appConfigFieldsMessage;

      /// <summary>
      /// Lazily created singleton; nothing here resets _instance, so the first instance lives for
      /// the whole run.
      /// </summary>
      public static AppConfig Instance {
         get {
            if (_instance == null) {
               _instance = new AppConfig();
            }

            return _instance;
         }
      }

      /* ---------- Build Settings ---------- */
      public BuildEnvironment Environment {
         get {
            return AppConfigFieldsMessage.environment;
         }

         set {
            // Release builds refuse the change: the error is logged, and the stored environment,
            // PlayerPrefs and running app stay as they were.
            if (!UnityEngine.Debug.isDebugBuild) {
               UnityEngine.Debug.LogError("Shouldn't be trying to hot swap app config on non-debug builds.");
               return;
            }

            AppConfigFieldsMessage.environment = value;

            // Host and ApiConnectUrl keep any value they already cached in this instance; this
            // setter does not clear them.
            HandleAppConfigFieldsChanged();
         }
      }

      public string GameName {
         get {
            return "citynext";
         }
      }

      public Brand GameBrand {
         get {
            return Brand.Belsavel;
         }
      }

      public string GameSuffix {
         get {
            return string.Empty;
         }
      }

      public string GameServerName {
         get {
            return GameName + GameSuffix;
         }
      }

      public string Version {
         get {
            if (string.IsNullOrEmpty(_version)) {
               // An empty cached value is recomputed on read, so assigning null or empty through
               // the setter restores the derived value. Any loaded scene path containing "Editor"
               // yields "LevelEditor".
               if (SceneManagerUtils.LoadedScenePath().Contains("Editor")) {
                  _version = "LevelEditor";
               } else {
                  _version = "1.2.94"; // _DoNotModify_VersionFieldUsesBuildAutomation: Don't remove or move this line .
               }
            }
            return _version;
         }
         set {
            _version = value;
         }
      }

      /* ---------- Content Settings ---------- */
      public string ContentVersion {
         get {
            if (string.IsNullOrEmpty(_contentVersion)) {
               _contentVersion = "1.4"; // _DoNotModify_ContentVersionFieldUsesBuildAutomation: Don't remove or move this line .
            }

            return _contentVersion;
         }
         set {
            _contentVersion = value;
         }
      }

      // This differs from asset bunding the content directory is copied to the app bundle
      public string ContentDirectory {
         get {
            if (string.IsNullOrEmpty(_contentDirectory)) {
               _contentDirectory = "Assets/Content";
            }

            return _contentDirectory;
         }
         set {
            _contentDirectory = value;
         }
      }
      
      public int Points {
         get {
            return 0;
         }
      }

      public string CustomDeviceIdentifier {
         get {
            return AppConfigFieldsMessage.customDeviceIdentifier;
         }
      }
      
      /* ---------- Network Settings ---------- */
      public string Host {
         get {
            if (string.IsNullOrEmpty(_host)) {
               // Built once from the server name and the environment's domain; for example,
               // Production gives "citynext" + "" + "." + the Production domain. Setting Host to
               // null or empty makes the next read rebuild it.
               _host = GameServerName + "." + Domain;
            }

            return _host;
         }
         set {
            _host = value;
         }
      }

      public string Domain {
         get {
            switch (Environment) {
            case BuildEnvironment.Localhost:
               return "local.dev.example";
            case BuildEnvironment.Development:
               return "dev.qa.gamehost.example";
               
            case BuildEnvironment.AwsDevelopment:
               return "stable.qa.gamehost.example";
            case BuildEnvironment.AutomatedTest:
               return "working.qa.gamehost.example";
            
            case BuildEnvironment.Staging:
               return "staging.qa.gamehost.example";
               
            case BuildEnvironment.QualityAssurance:
               return "external-qa.gamehost.example";
               
            case BuildEnvironment.Production:
               return "gamehost.example";

            // Any BuildEnvironment value without its own case falls back to the Production domain.
            default:
               return "gamehost.example";
            }
         }
      }

      public string ApiConnectUrl {
         get {
            if (string.IsNullOrEmpty(_apiConnectUrl)) {
               string apiConnectHost = Host;
               string apiConnectScheme = "https://";
               if (Environment == BuildEnvironment.Localhost) {
                  if (!string.IsNullOrEmpty(CustomConnectUrl)) {
                     apiConnectHost = CustomConnectUrl;
                  }

                  apiConnectHost += ":8888";
                  apiConnectScheme = "http://";
               }

               _apiConnectUrl = apiConnectScheme + apiConnectHost + "/api.php"; 
            }

            return _apiConnectUrl;
         }
      }
      
      /// <summary>
      /// True in exactly the case where ApiConnectUrl substitutes CustomConnectUrl for Host.
      /// </summary>
      public bool IsUsingCustomIP() {
         return Environment == BuildEnvironment.Localhost &&
                !string.IsNullOrEmpty(CustomConnectUrl);
      }

      public bool HasCustomSerializedFields() {
         // Outside debug builds and the editor the lookup returns null, so this is false there.
         return !string.IsNullOrEmpty(AppConfigFieldsMessageExtensions.GetCustomSerializedFields(AppConfigFieldsMessage));
      }
      
      public int AppIndex {
         get {
            return 68;
         }
      }
      
      public string UnityVersion {
         get {
            return "5.3.6p7";
         }
      }
      
      #region Properties
      private AppConfigFieldsMessage AppConfigFieldsMessage {
         get {
            // The first access of any message-backed setting creates the message and fills it from
            // custom serialized fields or defaults; later reads reuse it.
            if (_appConfigFieldsMessage == null) {
               _appConfigFieldsMessage = new AppConfigFieldsMessage();
               _appConfigFieldsMessage.InitializeWithDefaultsOrCustom();
            }

            return _appConfigFieldsMessage;
         }
      }

      private string CustomConnectUrl {
         get {
            return AppConfigFieldsMessage.customConnectUrl;
         }
      }
      #endregion
       
      private void HandleAppConfigFieldsChanged() {
         // Persists the whole message under the "appconfig" key through PlayerPrefsX rather than
         // through SaveToPlayerPrefs.
         PlayerPrefsX.SetProtobufMessage("appconfig", AppConfigFieldsMessage);
         var gameContextController = (GameContextController)UnityEngine.Object.FindObjectOfType(typeof(GameContextController));
         // Caches are cleared only when an active GameContextController is found; the event and
         // the quit happen either way.
         if (gameContextController != null) {
            gameContextController.DebugClearCache();
            ChangeEventController.Instance.ClearChangeEventCache();
         }
         
         OnAppConfigFieldsChanged();
         Application.Quit();
      }
   }
}
