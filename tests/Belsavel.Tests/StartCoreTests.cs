using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Initialization;
using Belsavel.Game;
using Belsavel.ReplayEvent;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// The start's own jobs of notes/JOBS.md (79-81, 83, 84, 86-88) and the debug tools (D1-D4, D6, D7), from the
    /// player's start: login and sync, the connection error, sound, telemetry, the content's events and gates, and the
    /// settings dialog's debug part (a debug build's).
    /// </summary>
    [Collection("Unity engine")]
    public class StartCoreTests
    {
        /// <summary>
        /// The HUD's settings button's handler opens the settings dialog; the named button of its debug part.
        /// </summary>
        static Button DebugButton(string name)
        {
            SettingsView settings = ViewManagerRegistry.MainViewManager.GetComponentInChildren<SettingsView>();
            if (settings == null)
            {
                ViewManagerRegistry.MainViewManager.GetComponentInChildren<HUDView>().OnSettingsButtonPressed();
                EngineLoop.RunFrames(10, 0.1f);
                settings = ViewManagerRegistry.MainViewManager.GetComponentInChildren<SettingsView>();
            }
            return settings.transform.Find("Debug/" + name).GetComponent<Button>();
        }

        /// <summary>
        /// The HUD dismissed, as PlayerStart does at the end, while its view can still tell its controller: it lets go of
        /// the game's static events before the game quits (the quit clears the views' subscribers).
        /// </summary>
        static void DismissTheHUD()
        {
            ViewManagerRegistry.MainViewManager.GetComponentInChildren<HUDView>().GetComponent<Popup>().Hide();
            EngineLoop.RunFrames(10, 0.1f);
        }

        /// <summary>
        /// Frames past the change event controller's 20 s timer, which sends what is queued.
        /// </summary>
        static void RunPastTheFlush()
        {
            EngineLoop.RunFrames(220, 0.1f);
            GameServer.RunFramesUntil(() => ChangeEventController.Instance.ChangeEvents.IsEmpty && ChangeEventController.Instance.PendingChangeEvents.IsEmpty);
        }

        // Job 79 and D3: the login's events and a change made since (the debug part's experience) reach the server;
        // the debug part's sync with the server sends a change the server cannot apply, its sync error clears the
        // local data, and the game scene reloads at the next update of the game context, its old scene torn down
        // with no exception.
        [Fact]
        public void ChangesAreSyncedAndASyncErrorReloadsTheGameScene()
        {
            int gameScenes = 0;
            Action<Scene, LoadSceneMode> onLoaded = (scene, mode) => gameScenes += scene.name == "GameScene" ? 1 : 0;
            SceneManager.sceneLoaded += onLoaded;
            try
            {
                PlayerStart.Run(player =>
                {
                    Assert.Contains(player.Server.ReceivedChangeEvents, e => e is LoginSuccessChangeEventMessage);
                    Views.Click(DebugButton("AddExperience"));
                    RunPastTheFlush();
                    Assert.Equal(100, player.Server.ReceivedChangeEvents.OfType<AddExperienceChangeEventMessage>().Single().experience);

                    Views.Click(DebugButton("SyncUserDataWithServer"));
                    GameServer.RunFramesUntil(() => ChangeEventController.Instance.PendingChangeEvents.IsEmpty);
                    Assert.Contains(player.Server.ReceivedChangeEvents, e => e is SkipQuestTaskChangeEventMessage);
                    string[] exceptions = PlayerStart.Exceptions(() =>
                    {
                        Views.Click(DebugButton("AddExperience"));
                        RunPastTheFlush();
                        EngineLoop.RunFrames(5, 0.1f);
                    });

                    Assert.Equal(2, gameScenes);
                    Assert.Empty(exceptions);
                    Assert.Equal(2, player.Server.ReceivedChangeEvents.OfType<AddExperienceChangeEventMessage>().Count());
                });
            }
            finally
            {
                SceneManager.sceneLoaded -= onLoaded;
            }
        }

        // D3: the debug part's reset asks the server to reset the user and quits once it answers.
        [Fact]
        public void ResetUserAsksTheServerAndQuits()
        {
            PlayerStart.Run(player =>
            {
                Button reset = DebugButton("ResetUser");
                DismissTheHUD();
                Views.Click(reset);
                GameServer.RunFramesUntil(() => EngineLoop.quitRequested);

                Assert.Contains(player.Server.ReceivedRequests, r => r is ResetUserMessage);
            });
        }

        // Job 80: with the server stopped, the next flush fails: the connection error scene shows the failed connection
        // (no response, so no status code), and its retry, once the server is back, logs in again and sends the change
        // still queued; four such rounds in one session, the later ones after a re-login, and neither switch of scenes
        // logs an exception, also where the request has already failed when its coroutine first checks it.
        [Fact]
        public void AConnectionErrorShowsTheErrorSceneWhoseRetryLogsInAgain()
        {
            PlayerStart.Run(player =>
            {
                player.Server.Dispose();
                string folder = Path.GetDirectoryName(EngineLoop.DataFolder);
                for (int round = 0; round < 4; round++)
                {
                    Button addExperience = DebugButton("AddExperience");
                    // After a re-login, the flush's request has already failed (its timeout passed) when its coroutine
                    // first checks it: the port is held by a listener that never answers, so no refusal comes first.
                    var silent = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, new Uri(AppConfig.Instance.ApiConnectUrl).Port);
                    if (round > 0)
                    {
                        silent.Start();
                        UnityEngine.Object.FindObjectOfType<StormAPI>().connectionTimeout = -1;
                    }
                    string[] exceptions = PlayerStart.Exceptions(() =>
                    {
                        Views.Click(addExperience);
                        EngineLoop.RunFrames(220, 0.1f);
                        GameServer.RunFramesUntil(() => SceneManager.GetActiveScene().name == ConnectionErrorHandler.connectionErrorScene);
                        EngineLoop.RunFrames(2, 0.1f);
                    });
                    silent.Stop();
                    ConnectionErrorView error = UnityEngine.Object.FindObjectOfType<ConnectionErrorView>();
                    Assert.StartsWith(round > 0 ? "0: No response\n" : "0: Cannot connect to destination host\n", error.GetComponentInChildren<Text>().text);

                    using (var server = new Belsavel.GameServer.GameServer(new Uri(AppConfig.Instance.ApiConnectUrl).Port,
                        Path.Combine(EngineResources.Folder, Player.Player.kContentResource + ".bytes"), Path.Combine(folder, "server")))
                    {
                        server.Start();
                        exceptions = exceptions.Concat(PlayerStart.Exceptions(() =>
                        {
                            Views.Click(error.transform.Find("RetryButton").GetComponent<Button>());
                            GameServer.RunFramesUntil(() => server.ReceivedRequests.OfType<LoginMessage>().Any() && SceneManager.GetActiveScene().name == "GameScene");
                            EngineLoop.RunFrames(10, 0.1f);
                        })).ToArray();
                        Assert.Equal(100, server.ReceivedChangeEvents.OfType<AddExperienceChangeEventMessage>().Single().experience);
                    }
                    Assert.Empty(exceptions);
                }
                // The last login's offline cache is saved on threads of its own: done before the test's folder goes.
                System.Threading.Thread.Sleep(500);
            });
        }

        // Job 81: once the login brings the system data, the server's manifests for the content version are downloaded
        // from the server stand-in, then the bundle of the content's package, which is kept and reported.
        [Fact]
        public void TheContentsPackageIsDownloadedFromTheServerAndReported()
        {
            var reported = new System.Collections.Generic.List<string>();
            PackageManager.PackageDownloadCompleted += reported.Add;
            try
            {
                PlayerStart.Run(player =>
                {
                    GameServer.RunFramesUntil(() => reported.Count > 0);

                    Assert.Equal(new[] { "Android", "assetBundleManifest_pb", "starter" }, player.Server.SentFiles.Select(Path.GetFileName));
                    Assert.Equal(new[] { "starter" }, reported);
                    Assert.True(PackageManager.Instance.IsDownloaded("starter"));
                    Assert.NotNull(AssetManager.Instance.GetCachedLoader("starter"));
                });
            }
            finally
            {
                PackageManager.PackageDownloadCompleted -= reported.Add;
            }
        }

        // Job 83: a button's click sound is asked of the audio controller; once the settings dialog's effects toggle
        // turns the effects off, no click sounds.
        [Fact]
        public void ClicksSoundUntilTheSettingsMuteTheEffects()
        {
            PlayerStart.Run(player =>
            {
                // The nodes the controller plays each file on, until the file (none is built) has finished.
                Func<string, int> playing = name => AudioController.Instance.GetComponentsInChildren<AudioNode>().Count(node => node.FileName == name);
                Views.Click(DebugButton("AddExperience"));
                Assert.Equal(1, playing("button_tap"));
                Toggle effects = ViewManagerRegistry.MainViewManager.GetComponentInChildren<SettingsView>().transform.Find("_effectsSoundToggle").GetComponent<Toggle>();
                Assert.True(effects.isOn);
                Views.Click(effects);
                int taps = playing("button_tap");
                Views.Click(DebugButton("AddExperience"));

                Assert.Equal(0f, AudioController.Instance.MasterVolumeSFX);
                Assert.Equal(taps, playing("button_tap"));
            });
        }

        // Job 83: an animator state's sound plays on each entry of the state, not only on the first. (No animator of
        // the player holds such a state: the behaviour is called as the animator calls it.)
        [Fact]
        public void AStatesSoundPlaysOnEachEntry()
        {
            PlayerStart.Run(player =>
            {
                var sound = ScriptableObject.CreateInstance<AudioPlaySFXStateMachineBehavior>();
                sound.clipName = "state_sound";
                for (int entry = 0; entry < 2; entry++)
                {
                    sound.OnStateEnter(null, new AnimatorStateInfo(), 0);
                    sound.OnStateExit(null, new AnimatorStateInfo(), 0);
                }

                Assert.Equal(2, AudioController.Instance.GetComponentsInChildren<AudioNode>().Count(node => node.FileName == "state_sound"));
            });
        }

        // Job 84: the start's telemetry: the prefabs that failed to load (no art is built) reach the server as a
        // TrackerChangeEvent; S8Logger, without its native library, holds the track id it would send with each log:
        // the Android device, the user and the user's level.
        [Fact]
        public void TheStartsTelemetryReachesTheServer()
        {
            // As PlayerStart leaves it after each test: a load failing while the last test's player quit counts too.
            typeof(FailureTracker).GetField("_prefabLoaderFailIsUntracked", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
            PlayerStart.Run(player =>
            {
                RunPastTheFlush();
                Assert.Contains(player.Server.ReceivedChangeEvents, e => e is TrackerChangeEventMessage && ((TrackerChangeEventMessage)e).key == "prefabLoaderFailure");
                var trackId = (string)typeof(JalneLio.S8Logger).GetField("_standardTrackId", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(JalneLio.S8Logger.Instance);
                Assert.Equal(new[] { "2", UserInfo.Instance.Id.ToString(), UserInfo.Instance.Level.ToString() }, trackId.Split('|')[4..7]);
            });
        }

        // Job 86: the content's limited-time space is the current one until it ends, with its background in the scene and
        // a cell of the city in it, and tells the cells it ended; the event dialog seen is sent with those seen before.
        [Fact]
        public void TheLimitedTimeSpaceRunsUntilItEndsAndTheEventsDialogsSeenAreSent()
        {
            var failedLoads = new System.Collections.Generic.List<string>();
            PrefabLoaderFailureEventHandler onLoadFailed = (loader, failure) => failedLoads.Add(failure.prefabName);
            PrefabLoader.LoadFailed += onLoadFailed;
            try
            {
                PlayerStart.Run(player =>
                {
                    Assert.DoesNotContain("CarnivalBackground", failedLoads);
                    Assert.NotNull(GameObject.Find("CarnivalBackground(Clone)"));
                    LimitedTimeSpaceCellBehaviour cell = Assert.Single(UnityEngine.Object.FindObjectsOfType<LimitedTimeSpaceCellBehaviour>());
                    Assert.Equal(26001, cell.GetComponent<AppCell>().CellInfo.BaseCell.limitedTimeSpaceId);
                    int expired = 0;
                    Action<int> onExpired = id => expired = id;
                    LimitedTimeSpaces.LimitedTimeSpaceManager.OnCurrentLimitedTimeSpaceExpired += onExpired;
                    try
                    {
                        Assert.Equal(26001, LimitedTimeSpaces.LimitedTimeSpaceManager.Instance.GetCurrentLimitedTimeSpace().Id);
                        var clock = System.Diagnostics.Stopwatch.StartNew();
                        while (expired == 0 && clock.Elapsed < TimeSpan.FromSeconds(30))
                        {
                            EngineLoop.RunFrame(0.1f);
                            System.Threading.Thread.Sleep(20);
                        }
                        Assert.Equal(26001, expired);
                    }
                    finally
                    {
                        LimitedTimeSpaces.LimitedTimeSpaceManager.OnCurrentLimitedTimeSpaceExpired -= onExpired;
                    }

                    LimitedTimeEvents.LimitedTimeEventManager.Instance.OnEventCompleteDialogSeen(new LimitedTimeEvents.LimitedTimeEvent(
                        new LimitedTimeEvents.LimitedTimeEventMessage { eventId = 26001, startTime = (int)TimeUtils.Now - 60, endTime = (int)TimeUtils.Now + 3600, minLevel = 1 }));
                    RunPastTheFlush();
                    var seen = player.Server.ReceivedChangeEvents.OfType<LimitedTimeEvents.EventStateFinishedChangeEventMessage>().Single();
                    Assert.Equal((26001, (int)(LimitedTimeEvents.LimitedTimeEventDialogSeenState.DialogSeenStateIntro | LimitedTimeEvents.LimitedTimeEventDialogSeenState.DialogSeenStateComplete)),
                                 (seen.eventId, seen.eventState));
                }, content =>
                {
                    var spaces = content.Get<LimitedTimeSpaces.LimitedTimeSpaceListMessage>("LimitedTimeSpaces");
                    spaces.values[0].endTime = TimeUtils.Now + 15;
                    content.Set("LimitedTimeSpaces", spaces);
                });
            }
            finally
            {
                PrefabLoader.LoadFailed -= onLoadFailed;
            }
        }

        // Job 87: a replay level won earns the content's replay event's tokens; the server is told the progress and
        // the reward threshold crossed.
        [Fact]
        public void AWonReplayLevelSendsTheReplayEventsProgress()
        {
            PlayerStart.Run(player =>
            {
                ReplayEventManager manager = ReplayEventManager.Instance;
                manager.CurrentReplayLevels = new System.Collections.Generic.List<int> { 12 };

                manager.CompleteReplayLevel(12);
                RunPastTheFlush();

                Assert.Equal(25, manager.GetCachedReplayEventProgress(manager.GetCurrentReplayEvent()));
                var progress = player.Server.ReceivedChangeEvents.OfType<ReplayEventProgressChangeEventMessage>().Single();
                Assert.Equal((12, 26001, 15), (progress.level, progress.eventId, progress.progressGained));
                Assert.Equal(new[] { "20" }, progress.rewardThresholds);
            });
        }

        // Job 88: the content's first gate is reached and passed with its gems; energy granted once the infinite
        // energy has run out ends it; a Facebook login linked by the server asks for the level leaderboard.
        [Fact]
        public void GatesEnergyAndTheLeaderboardReachTheServer()
        {
            PlayerStart.Run(player =>
            {
                Gate.GateManager gates = Gate.GateManager.Instance;
                Assert.True(gates.CanReachCurrentGate());
                Assert.True(gates.PassCurrentGate(new Gate.GatePassOptions { canPassWithGems = true }));
                Assert.Equal(26002, gates.NextLockedGate().SourceId);
                foreach (Rewards.IReward reward in new Rewards.RewardFactory().MakeRewardsWithDescriptor(new Rewards.RewardDescriptor { Energy = 2 }))
                {
                    reward.Apply();
                }
                Assert.NotNull(Levels.LevelsLeaderboard.Instance);
                Soomla.Profile.SoomlaProfile.SetAccount(new Soomla.Profile.UserProfile { Provider = Soomla.Profile.Provider.FACEBOOK, ProfileId = "1001", OriginalJSON = "{\"id\":\"1001\"}" });
                try
                {
                    Soomla.Profile.SoomlaProfile.Login(Soomla.Profile.Provider.FACEBOOK, null);
                    RunPastTheFlush();
                    GameServer.RunFramesUntil(() => player.Server.ReceivedRequests.OfType<GetLeaderboardMessage>().Any());
                }
                finally
                {
                    // Logged out, as the next start finds Facebook.
                    Social.FacebookManager.Instance.Logout(true);
                    Soomla.Profile.SoomlaProfile.SetAccount(null);
                }

                IChangeEvent[] received = player.Server.ReceivedChangeEvents;
                Assert.Equal(26001, received.OfType<ReachGateChangeEventMessage>().Single().sourceId);
                var passed = received.OfType<PassGateChangeEventMessage>().Single();
                Assert.Equal((26001, 20, true), (passed.sourceId, passed.favorCost, passed.optionsMessage.passWithGems));
                Assert.Equal(7, Energy.EnergyManager.Instance.Energy());
                Assert.Contains(received, e => e is InfiniteEnergyChangeEventMessage);
                Assert.Contains(player.Server.ReceivedRequests, r => r is GetLeaderboardMessage);
            }, content =>
            {
                var user = content.Get<AppUserInfoMessage>("UserInfo");
                user._baseUserInfoMessage.energy = 1;
                user._baseUserInfoMessage.maxEnergy = 5;
                content.Set("UserInfo", user);
                content.Set("PuzzleUserInfo", new Core.GameContext.PuzzleUserInfoMessage { timeForInfiniteEnergy = 600, infiniteEnergyLastCheckPoint = (int)TimeUtils.Now - 900 });
            });
        }

        // D1: the settings dialog's performance tests close it, measure the game through the engine's frames and send
        // every case's results in one request. The dialog opens after a memory warning (the debug key M), which empties
        // the pools.
        [Fact]
        public void PerformanceTestsSendTheirResults()
        {
            PlayerStart.Run(player =>
            {
                EngineInput.KeyDown(KeyCode.M);
                EngineLoop.RunFrames(2, 0.1f);
                Views.Click(DebugButton("PerformanceTests"));
                Assert.False(SettingsViewController.IsShowing);
                for (int i = 0; i < 2000 && !player.Server.ReceivedRequests.OfType<Test.PerformanceTestMessage>().Any(); i++)
                {
                    EngineLoop.RunFrame(0.25f);
                }
                GameServer.RunFramesUntil(() => player.Server.ReceivedRequests.OfType<Test.PerformanceTestMessage>().Any());

                var sent = Assert.Single(player.Server.ReceivedRequests.OfType<Test.PerformanceTestMessage>());
                Assert.Equal("RegDataRegBoard", sent.dataUsed);
                Assert.Equal(10, sent.testCaseResults.Count);
            });
        }

        // D2: a testing action from the testing-actions dialog, opened a second time, goes to the server as a change
        // event at once, followed by a fresh login.
        [Fact]
        public void ATestingActionIsSentThenTheGameLogsInAgain()
        {
            PlayerStart.Run(player =>
            {
                Views.Click(DebugButton("TestingActions"));
                EngineLoop.RunFrames(10, 0.1f);
                PlayerStart.Press(ViewManagerRegistry.MainViewManager.GetComponentInChildren<AppTestingActionsView>(), "CloseButton");
                Views.Click(DebugButton("TestingActions"));
                EngineLoop.RunFrames(10, 0.1f);
                int logins = player.Server.ReceivedRequests.OfType<LoginMessage>().Count();
                Views.Click(ViewManagerRegistry.MainViewManager.GetComponentInChildren<AppTestingActionsView>().transform.Find("GrantPermits").GetComponent<Button>());
                GameServer.RunFramesUntil(() => player.Server.ReceivedRequests.OfType<LoginMessage>().Count() > logins);

                var action = player.Server.ReceivedChangeEvents.OfType<Game.ChangeEvents.AppTestingActionsChangeEventMessage>().Single();
                Assert.Equal(("grantPermits", 10), (action.actionType, action.numberOfPermitsToGrant));
                EngineLoop.RunFrames(300, 0.1f);
            });
        }

        // D4: the environment picker, from the settings dialog's debug part: this machine's picked is saved for the
        // next login, and the game quits.
        [Fact]
        public void TheEnvironmentPickerSavesLocalhostAndQuits()
        {
            PlayerStart.Run(player =>
            {
                Views.Click(DebugButton("ChangeEnvironment"));
                EngineLoop.RunFrames(2, 0.1f);
                var picker = UnityEngine.Object.FindObjectOfType<EnvironmentSelector>();
                Assert.Equal("Localhost", picker.GetComponentInChildren<Text>().text);

                DismissTheHUD();
                Views.Click(picker.transform.Find("Local").GetComponent<Button>());

                Assert.Equal(BuildEnvironment.Localhost, PlayerPrefsX.GetProtobufMessage<AppConfigFieldsMessage>("appconfig").environment);
                Assert.True(EngineLoop.quitRequested);
            });
        }

        // D6: the auto-play bot mutes the game for its trial and counts the games it plays.
        [Fact]
        public void TheAutoPlayBotMutesItsTrialAndCountsItsGames()
        {
            PlayerStart.Run(player =>
            {
                var bot = new AutoPlay.AutoPlayBot();
                bot.StartTrial(2);
                bot.CompleteOneGameIteration(30);
                Assert.True(bot.ShouldContinueTrial());
                bot.CompleteOneGameIteration(50);

                Assert.False(bot.ShouldContinueTrial());
                Assert.Equal(80, bot.TotalMoveAmount);
                Assert.Equal((0f, 0f), (AudioController.Instance.MasterVolumeSFX, AudioController.Instance.MasterVolumeMusic));
            });
        }

        // D7: in a debug build the stats monitor is loaded once shared init has finished, and its build info line
        // shows the frame rate its counter averages.
        [Fact]
        public void TheStatsMonitorShowsTheFrameRate()
        {
            PlayerStart.Run(player =>
            {
                Assert.NotNull(UnityEngine.Object.FindObjectOfType<StatsMonitoring.StatsMonitor>());
                EngineLoop.RunFrames(10, 0.1f);

                var counter = UnityEngine.Object.FindObjectOfType<FPSCounter>();
                Assert.Equal("10.00 FPS", counter.FpsInfo);
                Assert.StartsWith("10.00 FPS ", counter.transform.Find("_fpsInfoLabel").GetComponent<Text>().text);
            });
        }
    }
}
