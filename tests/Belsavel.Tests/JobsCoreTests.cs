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
    }
}
