using System.Linq;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// Orders and businesses, the city hall, repairs and timed order sets (jobs 30 to 42) from the player's start,
    /// on the content it ships.
    /// </summary>
    [Collection("Unity engine")]
    public class StartOrdersTests
    {
        static T Shown<T>() where T : Component
        {
            return ViewManagerRegistry.MainViewManager.GetComponentsInChildren<T>().SingleOrDefault();
        }

        static void Press(Component view, string button)
        {
            Views.Click(view.transform.Find(button).GetComponent<Button>());
            EngineLoop.RunFrames(10, 0.1f);
        }

        static T Sent<T>(Player.Player player)
        {
            // The frames that send the queued change events and read the answer.
            for (int i = 0; i < 100 && !player.Server.ReceivedChangeEvents.OfType<T>().Any(); i++)
            {
                EngineLoop.RunFrames(5, 0.1f);
            }
            return player.Server.ReceivedChangeEvents.OfType<T>().Single();
        }

        [Fact]
        public void TheCityHallUpgradeIsBoughtFromTheHUDsButtonAndSpedUp()
        {
            PlayerStart.Run(player =>
            {
                HUDView hud = Shown<HUDView>();
                Press(hud, "CityHallButton");
                CityHallView cityHall = Shown<CityHallView>();
                Assert.NotNull(cityHall);
                Press(cityHall, "_buyUpgradeButton");
                Assert.Equal(1000, Sent<CityHallUpgradeStartChangeEventMessage>(player).coinCost);

                Press(hud, "CityHallButton");
                Press(Shown<CityHallView>(), "SpeedupButton");
                Sent<CityHallUpgradeSpeedUpChangeEventMessage>(player);
            }, content =>
            {
                // The next level asks for no population.
                var levels = content.Get<CityHallLevelDictionaryMessage>("CityHallLevelList");
                ((CityHallLevelMessage)levels.data[2]).requiredPopulation = 0;
                content.Set("CityHallLevelList", levels);
            });
        }
    }
}
