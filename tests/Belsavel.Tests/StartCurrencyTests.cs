using System.Linq;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Game;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// Jobs 61-78 and 85 from the player's start: the currency shop, the notices, Facebook and social, the
    /// settings, notifications and ads. The store is the GoogleIAB stand-in and Facebook is Soomla's: they
    /// sell and sign in only what a test has set.
    /// </summary>
    [Collection("Unity engine")]
    public class StartCurrencyTests
    {
        static T Shown<T>() where T : Component
        {
            return ViewManagerRegistry.MainViewManager.GetComponentsInChildren<T>().FirstOrDefault(view => view.gameObject.activeInHierarchy);
        }

        static void Press(Component view, string button)
        {
            Views.Click(view.transform.Find(button).GetComponent<Button>());
            EngineLoop.RunFrames(10, 0.1f);
        }

        /// <summary>
        /// Runs frames until the server stand-in has received an event or request of type T (the game flushes its
        /// change events on a timer), and gives the last one.
        /// </summary>
        static T Received<T>(Player.Player player) where T : class
        {
            for (int frame = 0; frame < 600 && Reached<T>(player) == null; frame++)
            {
                EngineLoop.RunFrame(0.1f);
                System.Threading.Thread.Sleep(2);
            }
            return Reached<T>(player);
        }

        static T Reached<T>(Player.Player player) where T : class
        {
            return player.Server.ReceivedChangeEvents.OfType<T>().Concat(player.Server.ReceivedRequests.OfType<T>()).LastOrDefault();
        }

        static void PressHUD(string button)
        {
            Press(Shown<HUDView>(), button);
        }

        // Job 63: the shop's first item tapped with too few coins offers the coin packages covering the
        // shortfall; the one taken is paid in gems.
        [Fact]
        public void ShortOfCoinsTheShopOffersACoinPackageBoughtWithGems()
        {
            PlayerStart.Run(player =>
            {
                HUDView hud = Shown<HUDView>();
                Views.Click(hud.ShopButtonContainer.GetComponentsInChildren<HUDShopButtonCategoryView>()[0].GetComponent<Button>());
                EngineLoop.RunFrames(10, 0.1f);
                Views.Click(Shown<ShopView>().ItemCollectionView.GetComponentInChildren<ShopItemView>().GetComponentInChildren<Toggle>());
                EngineLoop.RunFrames(10, 0.1f);

                NotEnoughCurrencyView upsell = Shown<NotEnoughCurrencyView>();
                Press(upsell.GetComponentInChildren<CurrencyShopItemView>(), "BuyButton");

                var bought = Received<BuyAllItemsChangeEventMessage>(player);
                Assert.Equal(AppBuyAllItemsChangeEventSource.COIN_UPSELL, bought.trackingSource);
                Assert.Equal(40, UserInfo.Instance.FavorAmount);
            }, content =>
            {
                // The items cost coins alone, and the player has none.
                var user = content.Get<AppUserInfoMessage>("UserInfo");
                user._baseUserInfoMessage.cash = 0;
                content.Set("UserInfo", user);
                var items = content.Get<Game.Items.AppItemListMessage>("Items");
                foreach (AppItemMessage item in items.values)
                {
                    item.cellboardItem.costCurrencyGroup = null;
                }
                content.Set("Items", items);
            });
        }
    }
}
