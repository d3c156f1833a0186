using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using StatsMonitoring;
using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;
using Belsavel.Core.Initialization;
using Belsavel.Game;
using Belsavel.UI;

namespace Belsavel.Player
{
    /// <summary>
    /// The start's own parts: the sync error handler of the boot scene, the connection error scene and its
    /// dialog, the environment picker's scene, the stats overlay, the limited-time space's background, and the debug
    /// tools' views: the settings dialog's debug part, the testing-actions dialog and the processing dialog.
    /// </summary>
    public static partial class Scenes
    {
        public const string kConnectionErrorDialog = "Prefabs/Dialogs/ConnectionErrorDialog";
        // Loaded additively by SharedInit in a debug build that has no app config saved.
        public const string kSelectEnvironment = "SelectEnvironment";
        // Loaded by StatsMonitorLoader once shared init has finished, in a debug build or for a testing user.
        const string kStatsMonitor = "StatsMonitor";
        const string kButtonSound = "button_tap";
        // Where the download manager fetches the server's asset manifests and the content packages' bundles: the
        // content address of the Localhost environment's form, on this machine (the server stand-in serves it).
        const string kContentUrl = "http://127.0.0.1:8888/images/citynext/Android";

        static partial void AddBootParts(GameObject root)
        {
            // The server's requests go through Unity's WWW.
            root.GetComponent<StormAPI>().requestType = APIRequestType.UnityWWW;
            // Reloads the game scene when the server answers a sync error that clears the local data.
            root.AddComponent<SyncErrorHandler>();
            // The downloads' manager, found in the scene by its singleton, with its serialized base address.
            SetField(root.AddComponent<DownloadManager>(), "_baseUrl", kContentUrl);
        }

        static partial void RegisterCore()
        {
            // The background the limited-time space shows while it runs (no art), and the testing-actions dialog.
            Prefab("CarnivalBackground", () => new GameObject("CarnivalBackground"));
            Prefab("TestingActionsDialog", TestingActionsDialog);

            // The scene ConnectionErrorHandler loads on a connection error: the dialog with the error, whose retry
            // goes back to the login scene.
            EngineScenes.Register(ConnectionErrorHandler.connectionErrorScene, () =>
            {
                var presenter = new GameObject("ConnectionErrorPresenter");
                presenter.SetActive(false);
                ConnectionErrorPresenter errorPresenter = presenter.AddComponent<ConnectionErrorPresenter>();
                errorPresenter.canvas = new GameObject("Canvas", typeof(RectTransform)).AddComponent<Canvas>();
                errorPresenter.dialogPrefab = Resources.Load<GameObject>(kConnectionErrorDialog);
                errorPresenter.loginScene = kLoginScene;
                presenter.SetActive(true);
            });
            EngineResources.RegisterPrefab(kConnectionErrorDialog, () =>
            {
                var dialog = new GameObject("ConnectionErrorDialog", typeof(RectTransform));
                var view = dialog.AddComponent<ConnectionErrorView>();
                SetChildFields(view, "errorMsgText");
                SoundButton(view, "RetryButton", view.HandleRetryButtonPressed);
                return dialog;
            });

            // The environment picker: the current environment, and the only environment the player may pick, this
            // machine's (the others name the maker's hosts); back closes it.
            EngineScenes.Register(kSelectEnvironment, () =>
            {
                var picker = new GameObject("SelectEnvironment", typeof(RectTransform));
                picker.SetActive(false);
                var selector = picker.AddComponent<EnvironmentSelector>();
                SetField(selector, "_startupSceneName", kLoginScene);
                SetChildFields(selector, "_currentEnvLabel");
                SoundButton(selector, "Local", selector.OnClickLocal);
                SoundButton(selector, "Back", selector.OnClickBack);
                picker.SetActive(true);
            });

            // The stats overlay, with the build info line and its frame rate counter.
            EngineResources.RegisterPrefab(kStatsMonitor, () =>
            {
                var stats = new GameObject("StatsMonitor", typeof(RectTransform));
                stats.AddComponent<StatsMonitor>();
                var buildInfo = new GameObject("DebugBuildInfo", typeof(RectTransform));
                buildInfo.SetActive(false);
                buildInfo.transform.SetParent(stats.transform, false);
                SetChildFields(buildInfo.AddComponent<DebugBuildInfo>(), "_buildInfoLabel", "_fpsInfoLabel");
                buildInfo.SetActive(true);
                return stats;
            });
        }

        /// <summary>
        /// The settings dialog's debug part (it removes itself outside a debug build): the user's id, and a button for
        /// each debug action: reset the user, add experience, sync with the server, the environment picker, the testing
        /// actions, the performance tests.
        /// </summary>
        public static void AddSettingsDebugPart(GameObject settingsDialog)
        {
            var part = new GameObject("Debug", typeof(RectTransform));
            part.SetActive(false);
            part.transform.SetParent(settingsDialog.transform, false);
            var debug = part.AddComponent<DebugActions>();
            debug.xpToAdd = 100;
            SetChildFields(debug, "_userIdLabel");
            var appDebug = part.AddComponent<AppDebugActions>();
            SoundButton(debug, "ResetUser", debug.ResetUser);
            SoundButton(debug, "AddExperience", debug.AddExperience);
            SoundButton(debug, "SyncUserDataWithServer", debug.SyncUserDataWithServer);
            SoundButton(debug, "ChangeEnvironment", debug.ChangeEnvironment);
            SoundButton(debug, "TestingActions", appDebug.PresentTestingActionsDialog);
            SoundButton(debug, "PerformanceTests", appDebug.StartPerformanceTests);
            part.SetActive(true);
        }

        /// <summary>
        /// The testing-actions dialog: the amount stepper, a button for each action, the notification speed-up's
        /// label on its button (no art); it plays its sound when shown.
        /// </summary>
        static GameObject TestingActionsDialog()
        {
            var view = ViewRoot<AppTestingActionsView>("TestingActionsDialog", typeof(Dialog), typeof(AudioOnShow));
            view.GetComponent<AudioOnShow>().AudioFilename = "dialog_open";
            SetChildFields(view, "_valueStepper", "_speedupNotificationLabel", "_speedupNotificationButton");
            var stepper = view.GetComponentInChildren<ValueStepper>(true);
            SetChildFields(stepper, "_minusButton", "_plusButton");
            stepper.OnValueChanged = new ValueStepper.OnValueChangedEvent();
            Button(view, "_speedupNotificationButton", view.OnSpeedupNotifications);
            // The speed-up's label on its button, which only a testing user is shown.
            Under(view, "_speedupNotificationButton", "_speedupNotificationLabel");
            SoundButton(view, "CloseButton", view.OnClosePressed);
            SoundButton(view, "UnlockExpansions", view.OnUnlockExpansionsPressed);
            SoundButton(view, "GrantPermits", view.OnGrantPermitsPressed);
            SoundButton(view, "GrantMasteryStars", view.OnGrantMasteryStarsPressed);
            SoundButton(view, "CreateStressTestBoard", view.OnCreateStressTestBoardPressed);
            SoundButton(view, "ToggleCitizens", view.OnToggleCitizensPressed);
            SoundButton(view, "ToggleCars", view.OnToggleCarsPressed);
            SoundButton(view, "UnloadUnusedAssets", view.OnUnloadUnusedAssetsPressed);
            SoundButton(view, "UnloadAssetBundles", view.OnUnloadAssetBundlesPressed);
            view.gameObject.SetActive(true);
            return view.gameObject;
        }

        /// <summary>
        /// The view's button of that name (Button) calling the handler, with its click sound.
        /// </summary>
        static Button SoundButton(Component view, string name, UnityAction handler)
        {
            Button button = Button(view, name, handler);
            button.gameObject.AddComponent<AudioButtonClick>().AudioFileName = kButtonSound;
            return button;
        }
    }
}
