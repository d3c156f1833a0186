using System.Linq;
using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Game;
using Belsavel.GlobalCraftQueue;
using Belsavel.InputHandling;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// Settings, device and core jobs (76-84), the code no city screen reaches (85-88) and the debug
    /// tools (D1-D7) of notes/JOBS.md.
    /// </summary>
    [Collection("Unity engine")]
    public class JobsCoreTests
    {
        static AppUserInfoMessage UserWithSettings(bool effects, bool music, bool notifications)
        {
            AppUserInfoMessage user = GameData.User(42, 5);
            user._baseUserInfoMessage.settings = new UserSettingsMessage();
            user._baseUserInfoMessage.settings.soundSettings = new SoundSettingsMessage();
            user._baseUserInfoMessage.settings.soundSettings.isEffectsSoundEnabled = effects;
            user._baseUserInfoMessage.settings.soundSettings.isMusicSoundEnabled = music;
            user._baseUserInfoMessage.settings.notificationSettings = new NotificationSettingsMessage();
            user._baseUserInfoMessage.settings.notificationSettings.isAllLocalNotificationEnabled = notifications;
            return user;
        }

        // Job 79: once logged in, a flush sends the queued change events to the server, and its
        // success lets them go.
        [Fact]
        public void FlushSendsTheQueuedChangeEventsAndASuccessLetsThemGo()
        {
            GameData.Load(("UserInfo", UserWithSettings(true, true, false)));
            ChangeEventController changeEvents = GameData.ChangeEvents;
            changeEvents.HandleLoginRequestSuccess(null, null);
            UserInfo.Instance.EffectsSoundEnabled = false;

            using (var server = new GameServer(request => GameData.Response(2)))
            {
                changeEvents.FlushChangeEvents();
                GameServer.RunFramesUntil(() => server.Requests.Count > 0 && changeEvents.PendingChangeEvents.IsEmpty);

                var sent = Assert.IsType<ApplyChangesMessage>(Assert.Single(server.Requests));
                Assert.IsType<SoundSettingsChangeEventMessage>(Assert.Single(sent.RequestMessage.changeEvents).GetContainedMessage());
            }
            Assert.True(changeEvents.ChangeEvents.IsEmpty);
            Assert.True(changeEvents.PendingChangeEvents.IsEmpty);
        }

        // A sync error (the server's data error on a flush) drops the sent events and numbers the
        // queue on from the last version the server applied.
        [Fact]
        public void ASyncErrorRestartsTheQueueFromTheServersVersion()
        {
            GameData.Load(("UserInfo", UserWithSettings(true, true, false)));
            ChangeEventController changeEvents = GameData.ChangeEvents;
            changeEvents.HandleLoginRequestSuccess(null, null);
            UserInfo.Instance.MusicSoundEnabled = false;
            ResponseMessage syncError = GameData.Response(9);
            syncError.callResult.errorMessage = new ErrorMessage("out of sync", 409) { errorType = ErrorMessage.ErrorType.DATA };
            int syncErrors = 0;
            StormAPI.APIRequestCallback onSyncError = (request, response) => syncErrors++;
            ChangeEventController.OnSyncError += onSyncError;
            try
            {
                using (var server = new GameServer(request => syncError))
                {
                    changeEvents.FlushChangeEvents();
                    GameServer.RunFramesUntil(() => syncErrors > 0);
                }
            }
            finally
            {
                ChangeEventController.OnSyncError -= onSyncError;
            }
            Assert.True(changeEvents.ChangeEvents.IsEmpty && changeEvents.PendingChangeEvents.IsEmpty);
            UserInfo.Instance.MusicSoundEnabled = true;
            Assert.Equal(10u, changeEvents.ChangeEvents.Single().ChangeEventMessage.version);
        }

        // Job 80: a flush the server does not answer shows the connection error scene with its
        // error; its retry button starts again from the login scene.
        [Fact]
        public void AConnectionErrorShowsTheErrorSceneWhoseRetryRestartsTheLogin()
        {
            GameData.Load(("UserInfo", UserWithSettings(true, true, false)));
            GameData.ChangeEvents.HandleLoginRequestSuccess(null, null);
            GameData.ChangeEvents.gameObject.AddComponent<ConnectionErrorHandler>();
            Canvas errorCanvas = null;
            EngineScenes.Register(ConnectionErrorHandler.connectionErrorScene, () =>
            {
                var dialog = new GameObject("ConnectionErrorDialog", typeof(RectTransform));
                Views.Set(dialog.AddComponent<ConnectionErrorView>(), "errorMsgText", Views.Child<Text>(dialog, "Message"));
                var presenterObject = new GameObject("ConnectionErrorPresenter");
                presenterObject.SetActive(false);
                var presenter = presenterObject.AddComponent<ConnectionErrorPresenter>();
                presenter.canvas = errorCanvas = new GameObject("Canvas", typeof(RectTransform)).AddComponent<Canvas>();
                presenter.dialogPrefab = dialog;
                presenterObject.SetActive(true);
            });
            EngineScenes.Register("LoginScene", () => new GameObject("LoginScene"));
            UserInfo.Instance.EffectsSoundEnabled = false;

            GameData.ChangeEvents.FlushChangeEvents();
            EngineLoop.RunFrames(5, 0.1f);
            GameServer.RunFramesUntil(() => errorCanvas != null && errorCanvas.GetComponentInChildren<ConnectionErrorView>() != null);
            ConnectionErrorView errorView = errorCanvas.GetComponentInChildren<ConnectionErrorView>();

            Assert.Equal(ConnectionErrorHandler.connectionErrorScene, SceneManager.GetActiveScene().name);
            Assert.True(ConnectionErrorHandler.lastResponse.IsConnectionError);
            Assert.StartsWith(ConnectionErrorHandler.lastErrorMessage.code + ": ", errorView.GetComponentInChildren<Text>().text);

            errorView.HandleRetryButtonPressed();
            EngineLoop.RunFrames(3, 0.1f);

            Assert.Equal("LoginScene", SceneManager.GetActiveScene().name);
        }

        // Job 83: a button's click sound plays through the audio controller at the player's effects
        // volume; with effects turned off in the settings it does not play.
        [Fact]
        public void ButtonClickSoundFollowsTheEffectsSetting()
        {
            GameData.Load(("UserInfo", UserWithSettings(true, true, false)));
            AudioController audio = AudioController.Instance;
            var click = new GameObject("Button").AddComponent<AudioButtonClick>();
            click.AudioFileName = "button_tap";
            EngineLoop.RunFrames(1, 0.1f);

            Views.Click(click.GetComponent<Button>());
            AudioNode played = Assert.Single(audio.GetComponentsInChildren<AudioNode>(), node => node.FileName == "button_tap");

            new SettingsViewController().EffectsSoundEnabled = false;
            played.gameObject.SetActive(false);
            Views.Click(click.GetComponent<Button>());

            Assert.Equal(0f, audio.MasterVolumeSFX);
            Assert.DoesNotContain(audio.GetComponentsInChildren<AudioNode>(), node => node.FileName == "button_tap");
        }

        // Job D2: a testing action from the testing dialog goes to the server as a change event at
        // once, followed by a fresh login.
        [Fact]
        public void TestingActionIsFlushedThenTheGameLogsInAgain()
        {
            GameData.Load(("UserInfo", GameData.User(42, 5)));
            GameData.ChangeEvents.HandleLoginRequestSuccess(null, null);
            using (var server = new GameServer(request => GameData.Response(2, ("UserInfo", GameData.User(42, 5)))))
            {
                new AppTestingActionsViewController().GrantPermits(3);
                GameServer.RunFramesUntil(() => server.Requests.Count >= 2);

                var flushed = Assert.IsType<ApplyChangesMessage>(server.Requests[0]);
                var action = Assert.IsType<Game.ChangeEvents.AppTestingActionsChangeEventMessage>(Assert.Single(flushed.RequestMessage.changeEvents).GetContainedMessage());
                Assert.Equal("grantPermits", action.actionType);
                Assert.Equal(3, action.numberOfPermitsToGrant);
                Assert.IsType<LoginMessage>(server.Requests[1]);
            }
        }

        // Job D1: the settings dialog's performance tests close it, measure the game through the
        // engine's frames and send every case's results in one request.
        [Fact]
        public void PerformanceTestsMeasureTheGameAndSendTheResults()
        {
            var constants = new AppConstantsMessage { sharedConstants = new Core.AppConstants.SharedConstantsMessage { deviceTier = AssetQuality.LOW } };
            GameData.Load(("UserInfo", UserWithSettings(true, true, false)), ("AppConstants", constants), ("Board", GameBoard.Board(10, 10)),
                          ("BakeryCategorySlotList", GameBoard.Shop(GameBoard.ShopCategory(Game.Items.AppItem.ItemCategory.House, 0))),
                          ("CoinPackages", new CurrencyShop.CoinPackageDictionaryMessage()));
            // The settings dialog open, whose performance-tests button the player taps.
            Views.MainCanvas();
            GameObject dialog = Views.Prefab("SettingsDialog", typeof(Dialog), typeof(SettingsView));
            foreach (string toggle in new[] { "_effectsSoundToggle", "_musicSoundToggle", "_notificationsToggle" })
            {
                Views.Set(dialog.GetComponent<SettingsView>(), toggle, Views.Child<Toggle>(dialog, toggle));
            }
            new HUDViewController().OpenSettingsDialog();
            EngineLoop.RunFrames(10, 0.1f);
            GameBoard.Open();
            // As the game scene's ApplicationController does once the scene is in.
            ViewPresentationManager.Instance.Initialize();
            var tracker = new GameObject("PerformanceTracker").AddComponent<PerformanceTracking.PerformanceTracker>();
            // The coin shop's dialog as its prefab holds it: the run hides it through its view.
            var coinShop = Views.Prefab("CurrencyShopDialog", typeof(Dialog), typeof(CurrencyShopView)).GetComponent<CurrencyShopView>();
            foreach (string panel in new[] { "_coinShopView", "_gemShopView", "_errorView" })
            {
                Views.Set(coinShop, panel, Views.Child<RectTransform>(coinShop.gameObject, panel).gameObject);
            }
            Views.Set(coinShop, "_coinItemViews", new System.Collections.Generic.List<GameObject>());
            using (var server = new GameServer(request => GameData.Response(2)))
            {
                new GameObject("DebugActions").AddComponent<AppDebugActions>().StartPerformanceTests();
                Assert.False(SettingsViewController.IsShowing);
                EngineLoop.RunFrames(400, 0.25f);
                GameServer.RunFramesUntil(() => server.Requests.OfType<Test.PerformanceTestMessage>().Any());

                var sent = Assert.Single(server.Requests.OfType<Test.PerformanceTestMessage>());
                Assert.Equal("RegDataRegBoard", sent.dataUsed);
                Assert.Equal(new[] { "startup_time", "object_stats", "idle_board_test", "zoom_test", "edit_mode_test",
                    "testS8NetworkDialog", "testCityHallDialog", "testCurrencyShopDialog", "testQuestDialog", "testShopView" },
                    sent.testCaseResults.Select(result => result.testCaseId));
                // Each 0.25 s frame of the five idle seconds is a stall, at four frames a second.
                Test.PerformanceTestResultsMessage idle = sent.testCaseResults[2];
                Assert.Equal(4f, idle.fpsMessage.fpsAvg, 3);
                Assert.Equal(20, idle.stallsMessage.stalls);
                Assert.False(tracker.FPSServerTracker.IsFPSTrackingEnabled);
            }
        }

        // The performance run's test data: a large-data run logs in under the large data's account
        // (on Android its asid, adid and advertising id); a refused login starts no tests.
        [Fact]
        public void PerformanceTestDataLogsInAsTheLargeDataAccountAndARefusalRunsNoTests()
        {
            GameData.Load(("UserInfo", GameData.User(42, 5)));
            var tracker = new GameObject("PerformanceTracker").AddComponent<PerformanceTracking.PerformanceTracker>();
            var refused = new ResponseMessage { callResult = new CallResultMessage { errorMessage = new ErrorMessage("Server busy", 503) } };
            using (var server = new GameServer(request => refused))
            {
                new AppPerformanceTestsRunner(TestDataMode.LargeDataRegBoard).RequestTestData();
                GameServer.RunFramesUntil(() => server.Requests.Count > 0);
                EngineLoop.RunFrames(100, 0.25f);

                var login = Assert.IsType<LoginMessage>(Assert.Single(server.Requests));
                Assert.Equal(new[] { "__performanceTestLargeDataIdentifier__", "__performanceTestLargeDataIdentifier__", "__performanceTestLargeDataIdentifier__" },
                             new[] { login.asid, login.adid, login.advertisingId });
                Assert.False(tracker.FPSServerTracker.IsFPSTrackingEnabled);
            }
        }

        // Job D3: the debug panel's add-experience queues the experience and raises the user's; reset
        // user asks the server to reset and quits once it answers.
        [Fact]
        public void DebugActionsAddExperienceAndResetTheUser()
        {
            GameData.Load(("UserInfo", GameData.User(42, 5)));
            GameData.ChangeEvents.HandleLoginRequestSuccess(null, null);
            var debug = new GameObject("DebugActions").AddComponent<DebugActions>();
            debug.xpToAdd = 250;

            debug.AddExperience();
            Assert.Equal(250, Assert.IsType<AddExperienceChangeEventMessage>(Assert.Single(GameData.ChangeEvents.ChangeEvents)).experience);
            Assert.Equal(250, UserInfo.Instance.Experience);

            using (var server = new GameServer(request => GameData.Response(2)))
            {
                debug.ResetUser();
                GameServer.RunFramesUntil(() => EngineLoop.quitRequested);
                Assert.IsType<ResetUserMessage>(Assert.Single(server.Requests));
            }
            Assert.True(EngineLoop.quitRequested);
        }

        // Job D4: the environment picker, opened before login, saves the chosen environment for the
        // next launch and quits.
        [Fact]
        public void EnvironmentPickerSavesTheChoiceAndQuits()
        {
            EngineLoop.Reset();
            var picker = new GameObject("SelectEnvironment").AddComponent<Core.Initialization.EnvironmentSelector>();
            Text label = Views.Child<Text>(picker.gameObject, "Current");
            Views.Set(picker, "_currentEnvLabel", label);
            EngineLoop.RunFrames(1, 0.1f);
            Assert.Equal("Localhost", label.text);
            try
            {
                picker.OnClickStagingQa();

                Assert.Equal(Core.Initialization.BuildEnvironment.Staging, PlayerPrefsX.GetProtobufMessage<Core.Initialization.AppConfigFieldsMessage>("appconfig").environment);
                Assert.True(EngineLoop.quitRequested);
            }
            finally
            {
                picker.OnClickLocal();
            }
        }

        // Job D7: the FPS counter shows the frame rate averaged over its interval, coloured by it.
        [Fact]
        public void FpsCounterShowsTheAverageFrameRate()
        {
            EngineLoop.Reset();
            var counter = new GameObject("FPS").AddComponent<FPSCounter>();

            EngineLoop.RunFrames(11, 1f / 20f);

            Text text = counter.GetComponent<Text>();
            Assert.Equal("20.00 FPS", text.text);
            Assert.Equal(Color.yellow, text.color);
        }

        // Job 86: the limited-time space the server lists lays out its background while it runs
        // and tells the cells when it ends.
        [Fact]
        public void ALimitedTimeSpaceShowsItsBackgroundUntilItEnds()
        {
            var space = new LimitedTimeSpaces.LimitedTimeSpaceMessage { id = 7, startTime = TimeUtils.Now - 60, endTime = TimeUtils.Now + 1, backgroundPrefabName = "CarnivalBackground" };
            GameData.Load(("UserInfo", GameData.User(42, 5)), ("LimitedTimeSpaces", new LimitedTimeSpaces.LimitedTimeSpaceListMessage { values = new[] { space } }));
            GameObject background = Views.Prefab("CarnivalBackground");
            int expired = 0;
            System.Action<int> onExpired = id => expired = id;
            LimitedTimeSpaces.LimitedTimeSpaceManager.OnCurrentLimitedTimeSpaceExpired += onExpired;
            try
            {
                EngineLoop.RunFrames(2, 0.1f);
                Assert.Equal(7, LimitedTimeSpaces.LimitedTimeSpaceManager.Instance.GetCurrentLimitedTimeSpace().Id);
                Assert.True(background.activeInHierarchy);
                Assert.Equal(0, expired);

                GameServer.RunFramesUntil(() => expired != 0);
            }
            finally
            {
                LimitedTimeSpaces.LimitedTimeSpaceManager.OnCurrentLimitedTimeSpaceExpired -= onExpired;
            }
            Assert.Equal(7, expired);
        }

        // Job 88 (no entry point from the city screens): once the server has linked the player's
        // Facebook account, the friends playing are fetched; Facebook failing to list them (no social network here), the
        // level leaderboard is asked of the server all the same.
        [Fact]
        public void LeaderboardIsAskedForEvenWhenFacebookFriendsFail()
        {
            GameData.Load(("UserInfo", GameData.User(42, 5)));
            Assert.NotNull(Social.FacebookHelper.Instance);
            EngineLoop.RunFrames(2, 0.02f);
            Soomla.Profile.SoomlaProfile.SetAccount(new Soomla.Profile.UserProfile { Provider = Soomla.Profile.Provider.FACEBOOK, ProfileId = "1001", OriginalJSON = "{\"id\":\"1001\"}" });
            Soomla.Profile.SoomlaProfile.Login(Soomla.Profile.Provider.FACEBOOK, null);
            Assert.NotNull(Levels.LevelsLeaderboard.Instance);
            var friends = new GameObject("FBFriendUpdater").AddComponent<FBFriendUpdater>();
            string failure = null;
            FBFriendUpdater.FBGetFriendsFailedCallback onFailed = message => failure = message;
            FBFriendUpdater.OnFBGetFriendsFailed += onFailed;
            try
            {
                using (var server = new GameServer(request => GameData.Response(1)))
                {
                    friends.HandleOnServerFBLoginSuccess();
                    GameServer.RunFramesUntil(() => server.Requests.Count > 0);

                    Assert.IsType<GetLeaderboardMessage>(Assert.Single(server.Requests));
                }
            }
            finally
            {
                FBFriendUpdater.OnFBGetFriendsFailed -= onFailed;
                Soomla.Profile.SoomlaProfile.SetAccount(null);
            }
            Assert.NotNull(failure);
        }

        // Job D6: the auto-play bot mutes the game for its trial and counts the games it plays.
        [Fact]
        public void AutoPlayBotMutesTheTrialAndCountsItsGames()
        {
            GameData.Load(("UserInfo", UserWithSettings(true, true, false)));
            AudioController audio = AudioController.Instance;
            EngineLoop.RunFrames(1, 0.1f);
            var bot = new AutoPlay.AutoPlayBot();

            bot.StartTrial(2);
            bot.CompleteOneGameIteration(30);
            Assert.True(bot.ShouldContinueTrial());
            bot.CompleteOneGameIteration(50);

            Assert.False(bot.ShouldContinueTrial());
            Assert.Equal(80, bot.TotalMoveAmount);
            Assert.Equal(0f, audio.MasterVolumeSFX);
            Assert.Equal(0f, audio.MasterVolumeMusic);
        }

        // Job 84 (the track id is TelemetryTrackIdTests'): prefabs failing to load past the server's
        // threshold of distinct names are reported once, naming the prefab that crossed it.
        [Fact]
        public void PrefabLoadFailuresPastTheThresholdAreReportedOnce()
        {
            var constants = new AppConstantsMessage { sharedConstants = new Core.AppConstants.SharedConstantsMessage { deviceTier = AssetQuality.LOW, distinctPrefabLoadFailureTrackingThreshold = 1, totalPrefabLoadFailureTrackingThreshold = 10 } };
            GameData.Load(("UserInfo", GameData.User(42, 5)), ("AppConstants", constants));
            GameData.ChangeEvents.gameObject.AddComponent<AssetManager>();
            new GameObject("FailureTracker").AddComponent<FailureTracker>();
            var hud = new GameObject("HUD");
            EngineLoop.RunFrames(1, 0.1f);

            foreach (string missing in new[] { "MissingBanner", "MissingBanner", "MissingBadge", "MissingArrow" })
            {
                PrefabLoader.InstantiateOnObject(hud, missing, loaded => { });
            }
            EngineLoop.RunFrames(3, 0.1f);

            var tracked = Assert.IsType<TrackerChangeEventMessage>(Assert.Single(GameData.ChangeEvents.ChangeEvents));
            Assert.Equal("prefabLoaderFailure", tracked.key);
            Assert.Equal("MissingBadge", tracked.value);
        }
    }
}
