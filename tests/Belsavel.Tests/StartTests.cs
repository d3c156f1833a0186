using System;
using System.IO;
using System.Reflection;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Game;
using Belsavel.UI;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests
{
    [Collection("Unity engine")]
    public class StartTests
    {
        // The HUD's buttons and every view presented through ViewPresentationManager rest on the game scene's
        // ApplicationController: it presents the HUD on the main canvas, then starts the presentations.
        [Fact]
        public void TheGameLogsInAdvancesToTheGameScenePresentsTheHUDAndSendsTheLoginChangeEvents()
        {
            bool hudLoaded = false;
            Action onHUDLoaded = () => hudLoaded = true;
            ApplicationController.HUDFinishedLoading += onHUDLoaded;
            try
            {
                Start(player =>
                {
                    Assert.True(player.AdvancedToGame);
                    Assert.Contains(player.Server.ReceivedChangeEvents, e => e is LoginSuccessChangeEventMessage);
                    Assert.True(hudLoaded);
                    HUDView hud = ViewManagerRegistry.MainViewManager.GetComponentInChildren<HUDView>();
                    Assert.True(hud.gameObject.activeInHierarchy);
                    // Job 1 starts at a category of the HUD's shop button panel.
                    Assert.NotEmpty(hud.ShopButtonContainer.GetComponentsInChildren<HUDShopButtonCategoryView>());
                });
            }
            finally
            {
                ApplicationController.HUDFinishedLoading -= onHUDLoaded;
            }
        }

        static void Start(Action<Player.Player> check)
        {
            string folder = Path.Combine(Path.GetTempPath(), "belsavel-start-" + Guid.NewGuid().ToString("N"));
            try
            {
                using (var player = new Player.Player(folder))
                {
                    player.Run(1500);
                    check(player);
                    // The HUD, dismissed, lets go of the game's static events before the next test. FailureTracker counts
                    // the loads that failed (the art is not built) and reports once a process, with no call to undo it:
                    // the process's other tests start from none.
                    ViewManagerRegistry.MainViewManager.GetComponentInChildren<Popup>().Hide();
                    EngineLoop.RunFrames(10, 0.1f);
                    typeof(FailureTracker).GetField("_prefabLoaderFailIsUntracked", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
                    typeof(FailureTracker).GetField("_numPrefabLoaderErrors", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);
                }
            }
            finally
            {
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}
