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

        // Job 76 (issue 11): the HUD's settings button presents the dialog through the presentation
        // queue; the player's toggle writes the user's flag and queues it; close hides the dialog.
        [Fact]
        public void SettingsDialogTogglesSoundAndQueuesTheSettings()
        {
            GameData.Load(("UserInfo", UserWithSettings(true, true, false)));
            AudioController audio = AudioController.Instance;
            Views.MainCanvas();
            GameObject prefab = Views.Prefab("SettingsDialog", typeof(Dialog), typeof(SettingsView));
            var view = prefab.GetComponent<SettingsView>();
            Toggle effects = Views.Child<Toggle>(prefab, "Effects");
            Toggle music = Views.Child<Toggle>(prefab, "Music");
            Toggle notifications = Views.Child<Toggle>(prefab, "Notifications");
            Button close = Views.Child<Button>(prefab, "Close");
            Views.Set(view, "_effectsSoundToggle", effects);
            Views.Set(view, "_musicSoundToggle", music);
            Views.Set(view, "_notificationsToggle", notifications);
            effects.onValueChanged.AddListener(view.OnEffectsSoundToggled);
            music.onValueChanged.AddListener(view.OnMusicSoundToggled);
            notifications.onValueChanged.AddListener(view.OnNotificationsToggled);
            close.onClick.AddListener(view.OnClosePressed);

            new HUDViewController().OpenSettingsDialog();
            EngineLoop.RunFrames(10, 0.1f);

            Assert.True(SettingsViewController.IsShowing);
            Assert.True(prefab.activeInHierarchy);
            Assert.True(effects.isOn && music.isOn && !notifications.isOn);
            Assert.Empty(GameData.ChangeEvents.ChangeEvents);

            Views.Click(music);

            Assert.False(UserInfo.Instance.MusicSoundEnabled);
            Assert.True(UserInfo.Instance.EffectsSoundEnabled);
            Assert.Equal(0f, audio.MasterVolumeMusic);
            var queued = Assert.IsType<SoundSettingsChangeEventMessage>(Assert.Single(GameData.ChangeEvents.ChangeEvents));
            Assert.False(queued.settingsMessage.isMusicSoundEnabled);
            Assert.True(queued.settingsMessage.isEffectsSoundEnabled);

            Views.Click(close);
            EngineLoop.RunFrames(10, 0.1f);

            Assert.False(SettingsViewController.IsShowing);
            Assert.False(ViewPresentationManager.Instance.IsPresenting());
        }

        // Job 77: the player allows notifications on the pre-authorization dialog; the device's token,
        // once it arrives as the native plugin sends it, goes to the server.
        [Fact]
        public void AllowingNotificationsSendsTheDeviceTokenToTheServer()
        {
            GameData.Load(("UserInfo", GameData.User(42, 5)));
            Views.MainCanvas();
            GameObject dialog = Views.Prefab("PreAuthorizationDialog", typeof(Dialog), typeof(PreAuthorizationView));
            int accepted = 0;
            PreAuthorizationViewController.Present(new PreAuthorizationViewController(), ViewPresentation.Immediate, () => accepted++, () => { });
            EngineLoop.RunFrames(10, 0.1f);
            Assert.True(dialog.activeInHierarchy);

            using (var server = new GameServer(request => GameData.Response(1)))
            {
                dialog.GetComponent<PreAuthorizationView>().AcceptNotifications();
                PushNotificationManager.Instance.gameObject.SendMessage("SendTokenToServerWithToken", "device-token-1");
                GameServer.RunFramesUntil(() => server.Requests.Count > 0);

                Assert.Equal("device-token-1", Assert.IsType<Core.API.SetDeviceTokenMessage>(Assert.Single(server.Requests)).deviceToken);
            }
            Assert.Equal(1, accepted);
            Assert.False(dialog != null && dialog.activeInHierarchy);
        }

        // Job 85 ("coming soon"): tapping the watch-to-earn spot shows the coming-soon dialog and lets
        // go of the selection; the ads the game asks for are never there (no ad service).
        [Fact]
        public void WatchToEarnIsComingSoonAndNoAdIsAvailable()
        {
            GameData.Load(("UserInfo", GameData.User(42, 5)));
            Views.MainCanvas();
            GameObject dialog = Views.Prefab("WatchToEarnComingSoonDialog", typeof(ReusableDialog));
            var spot = new GameObject("WatchToEarn").AddComponent<WatchToEarnComingSoonBehaviour>();

            SelectionManager.Instance.SelectObject(spot.gameObject);
            EngineLoop.RunFrames(10, 0.1f);

            Assert.True(dialog.activeInHierarchy);
            Assert.False(SelectionManager.Instance.IsSelected(spot.gameObject));
            Assert.False(RewardedVideoAds.RewardedVideoAdsPlaybackManagerFactory.GetRewardedVideoAdsPlaybackManager()
                .IsVideoAvailableForPlacement(RewardedVideoAds.RewardedVideoAdsPlacement.RewardedVideoAdsPlacementHUD));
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

        // Job 78: going to the background schedules a reminder for the bread still baking, at the
        // time it is done, and tells the server what was scheduled.
        [Fact]
        public void GoingToTheBackgroundSchedulesTheBakingBreadReminder()
        {
            const int kBread = 300, kBreadCraft = 30, kBakery = 3;
            var bread = new AppItemMessage { baseItem = new Items.ItemMessage { itemId = kBread, name = "Bread" }, cellboardItem = new Items.CellBoardItemMessage { itemId = kBread } };
            var items = new Game.Items.AppItemListMessage { values = new[] { bread } };
            var craft = new AppCraftMessage { _baseCraft = new Crafting.CraftMessage { craftId = kBreadCraft, name = "Bread", maturity = 600 } };
            craft._baseCraft.product = new Crafting.CraftProductMessage { itemId = kBread, quantity = 1 };
            var crafts = new Crafting.CraftDictionaryMessage();
            crafts.data[kBreadCraft] = craft;
            var queues = new GlobalCraftQueue.GlobalCraftQueueDictionaryMessage();
            queues.data[kBakery] = new AppGlobalCraftQueueMessage { _baseMessage = new GlobalCraftQueue.GlobalCraftQueueMessage { id = kBakery, crafts = new[] { kBreadCraft }, initialQueueSlots = 1, maxQueueSlots = 1 } };
            var baking = new GlobalCraftQueue.UserGlobalCraftQueueMessage { craftQueueId = kBakery, unlockedSlots = 1, startTime = TimeUtils.Now - 100 };
            baking.queueCrafts.Add(new GlobalCraftQueue.UserGlobalCraftStateMessage(kBreadCraft));
            var userQueues = new GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage();
            userQueues.data[kBakery] = baking;
            var strings = new AppStringsMessage();
            strings.data["LN:CRAFTING:ITEM"] = "Your {0} is ready!";
            var constants = new AppConstantsMessage { sharedConstants = new Core.AppConstants.SharedConstantsMessage { deviceTier = AssetQuality.LOW } };
            GameData.Load(("UserInfo", UserWithSettings(true, true, true)), ("AppConstants", constants), ("AppStrings", strings), ("Items", items),
                ("Crafts", crafts), ("GlobalCraftQueues", queues), ("UserGlobalCraftQueues", userQueues));
            GlobalCraftQueueManagerFactory.SetGlobalCraftQueueManager(new AppGlobalCraftQueueManager());
            var reminders = new GameObject("LocalNotifications");
            reminders.SetActive(false);
            reminders.AddComponent<LocalNotificationManager>().notificationCollector = new TypeReferences.ClassTypeReference { Type = typeof(AppLocalNotificationCollector) };
            reminders.SetActive(true);

            long now = TimeUtils.Now;
            EngineLoop.Pause(true);

            Assert.Equal(new[] { "LN:CRAFTING:ITEM:30" }, PlayerPrefsX.GetStringArray("androidScheduledNotificationNames"));
            var scheduled = Assert.IsType<LocalNotificationsScheduledChangeEventMessage>(Assert.Single(GameData.ChangeEvents.ChangeEvents));
            Assert.InRange(scheduled.notifications.data["LN:CRAFTING:ITEM:30"], now + 500, now + 501);
        }

        // Job 82: a tap on an object selects it and a tap on another moves the selection there; a
        // drag that starts on an unselected object clears the selection and selects nothing.
        [Fact]
        public void TapsSelectAndADragClearsTheSelection()
        {
            EngineLoop.Reset();
            var house = new GameObject("House", typeof(BoxCollider)).AddComponent<SelectableObject>();
            var shop = new GameObject("Shop", typeof(BoxCollider)).AddComponent<SelectableObject>();
            var tap = new UnityEngine.EventSystems.PointerEventData(null);
            EngineLoop.RunFrames(1, 0.5f);

            house.OnPointerDown(tap);
            house.OnPointerUp(tap);
            Assert.True(SelectionManager.Instance.IsSelected(house.gameObject));

            EngineLoop.RunFrames(1, 0.5f);
            shop.OnPointerDown(tap);
            shop.OnPointerUp(tap);
            Assert.True(SelectionManager.Instance.IsSelected(shop.gameObject));
            Assert.False(SelectionManager.Instance.IsSelected(house.gameObject));

            EngineLoop.RunFrames(1, 0.5f);
            var drag = new UnityEngine.EventSystems.PointerEventData(null) { dragging = true };
            house.OnPointerDown(drag);
            house.OnBeginDrag(drag);
            house.OnPointerUp(drag);
            Assert.False(SelectionManager.Instance.IsSelected(shop.gameObject));
            Assert.False(SelectionManager.Instance.IsSelected(house.gameObject));
        }

        // Job D5: the update-SDV hotkey (DebugSettings.UpdateSDV, reached by a key the engine
        // stand-in never reports) asks the server to resend the system data.
        [Fact]
        public void UpdateSdvHotkeyAsksTheServerForTheSystemData()
        {
            GameData.Load(("UserInfo", GameData.User(42, 5)));
            using (var server = new GameServer(request => GameData.Response(1)))
            {
                GameData.ChangeEvents.DebugForceSDVUpdate();
                GameServer.RunFramesUntil(() => server.Requests.Count > 0);

                Assert.IsType<DebugForceSDVUpdateMessage>(Assert.Single(server.Requests));
            }
        }
    }
}
