using System.Linq;
using Belsavel.CameraTools;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Game;
using Belsavel.InputHandling;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Belsavel.Tests
{
    [Collection("Unity engine")]
    public class StartInputTests
    {
        // Job 82: a touch on a building selects it through the game's SelectionManager; a touch on the city hall moves
        // the selection there and its handler (its idle state: the test's user has just collected its revenue) shows its
        // dialog, which the back key closes; a drag starting on another building clears the selection and moves the
        // camera, which stays over the board however far it is dragged.
        [Fact]
        public void TouchesSelectAndOpenTheBackKeyClosesAndADragMovesTheCameraWithinTheBoard()
        {
            PlayerStart.Run(player =>
            {
                AppCell[] cells = Object.FindObjectsOfType<AppCell>();
                GameObject house = cells.First(cell => cell.AppItem.IsHouse).gameObject;
                GameObject cityHall = cells.First(cell => cell.AppItem.IsCityHall).gameObject;

                Touches.Tap(house);
                Assert.True(SelectionManager.Instance.IsSelected(house));
                EngineLoop.RunFrames(5, 0.1f);
                Touches.Tap(cityHall);
                Assert.False(SelectionManager.Instance.IsSelected(house));
                EngineLoop.RunFrames(10, 0.1f);
                CityHallView dialog = ViewManagerRegistry.MainViewManager.GetComponentInChildren<CityHallView>();
                Assert.True(dialog.gameObject.activeInHierarchy);
                EngineInput.KeyDown(KeyCode.Escape);
                EngineLoop.RunFrames(10, 0.1f);
                Assert.False(dialog.gameObject.activeInHierarchy);

                Touches.Tap(house);
                EngineLoop.RunFrames(5, 0.1f);
                Transform camera = Camera.main.transform;
                Vector3 before = camera.position;
                Vector2 from = Camera.main.WorldToScreenPoint(cityHall.GetComponent<Collider>().bounds.center);
                Touches.Drag(from, from + new Vector2(-200f, 0f));
                EngineLoop.RunFrames(20, 0.1f);
                Assert.False(SelectionManager.Instance.IsSelected(house));
                Assert.True(camera.position.x > before.x + 1f);

                Touches.Drag(new Vector2(640f, 360f), new Vector2(-5000f, -5000f));
                EngineLoop.RunFrames(40, 0.1f);
                Vector3 corrected;
                Assert.False(camera.GetComponent<CameraBoundaryChecker>().IsOutOfBounds(camera.position, out corrected));
            }, content =>
            {
                var user = content.Get<AppUserInfoMessage>("UserInfo");
                user.userGlobalCityHallInfo.lastRevenueCollectionTime = TimeUtils.Now;
                content.Set("UserInfo", user);
            });
        }

        // Job D5: in a development build DebugSettings' hotkeys work from the start: E held speeds the game up until it
        // is released, S asks the server to resend the system data; five fingers on the screen open the log panel.
        [Fact]
        public void DebugHotkeysSpeedUpTheGameAndAskTheServerForTheSystemData()
        {
            PlayerStart.Run(player =>
            {
                EngineInput.KeyDown(KeyCode.E);
                EngineLoop.RunFrame(0.1f);
                Assert.Equal(30f, Time.timeScale);
                EngineInput.KeyUp(KeyCode.E);
                EngineLoop.RunFrame(0.1f);
                Assert.Equal(1f, Time.timeScale);

                EngineInput.KeyDown(KeyCode.S);
                GameServer.RunFramesUntil(() => player.Server.ReceivedRequests.OfType<DebugForceSDVUpdateMessage>().Any());
                Assert.Single(player.Server.ReceivedRequests.OfType<DebugForceSDVUpdateMessage>());

                for (int finger = 0; finger < 5; finger++)
                {
                    EngineInput.Touch(finger, new Vector2(100f + 50f * finger, 100f), TouchPhase.Began);
                }
                EngineLoop.RunFrame(0.1f);
                VisualLoggerLabel panel = Object.FindObjectOfType<VisualLoggerLabel>();
                Assert.Contains("Showing: HUDRootView", panel.GetComponent<Text>().text);
            });
        }
    }
}
