using System;
using System.Linq;
using Belsavel.CellBoard;
using Belsavel.Core.ChangeEvents;
using Belsavel.Loot;
using Belsavel.Game;
using Belsavel.Game.WorldEvent;
using Belsavel.UI;
using Belsavel.WorldEvent;
using Belsavel.WorldEvent.ChangeEvents;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// Jobs 43-52 from the player's start, on the content it ships: the side shop and the trading post, the world
    /// event, loot drops and scheduled grants.
    /// </summary>
    [Collection("Unity engine")]
    public class StartTradeTests : IDisposable
    {
        /// <summary>
        /// The world event manager of a login listens to item gains for as long as the process runs; the one a test
        /// started stops listening when the test ends.
        /// </summary>
        public void Dispose()
        {
            ((WorldEventManager)WorldEventManagerFactory.GetWorldEventManager()).DetachFromEvents();
        }

        static void Press(Component view, string button)
        {
            Views.Click(view.transform.Find(button).GetComponent<Button>());
            EngineLoop.RunFrames(10, 0.1f);
        }

        static T Shown<T>() where T : Component
        {
            return ViewManagerRegistry.MainViewManager.GetComponentsInChildren<T>().Single();
        }

        static void OpenTheWorldEvent()
        {
            Views.Click(Shown<HUDView>().WorldEventHUDContainer.GetComponentInChildren<WorldEventHUDView>().GetComponent<Button>());
            EngineLoop.RunFrames(10, 0.1f);
        }

        /// <summary>
        /// Apartments taken from the shop's categories and bought with its bar, as job 1 buys.
        /// </summary>
        static void BuyApartments()
        {
            foreach (HUDShopButtonCategoryView category in Shown<HUDView>().ShopButtonContainer.GetComponentsInChildren<HUDShopButtonCategoryView>())
            {
                Views.Click(category.GetComponent<Button>());
                EngineLoop.RunFrames(10, 0.1f);
                ShopView shop = Shown<ShopView>();
                ShopItemView apartments = shop.ItemCollectionView.GetComponentsInChildren<ShopItemView>()
                    .FirstOrDefault(cell => cell.transform.Find("_nameLabel").GetComponent<FontController>().text == "Apartments");
                if (apartments != null)
                {
                    Views.Click(apartments.GetComponentInChildren<Toggle>());
                    EngineLoop.RunFrames(10, 0.1f);
                    Press(Shown<ItemMoveView>(), "_buyButton");
                    shop.OnClosePressed();
                    EngineLoop.RunFrames(300, 0.1f);
                    return;
                }
                shop.OnClosePressed();
                EngineLoop.RunFrames(10, 0.1f);
            }
            Assert.Fail("no apartments in the shop");
        }

        // Job 48: the world event's HUD button opens its dialog; lanterns gained past the first threshold (apartments'
        // loot) reach the first prize, which the reward dialog shows once the event's dialog is closed.
        [Fact]
        public void TheWorldEventsHUDButtonOpensItsDialogAndItemsGainedPastAThresholdReceiveItsPrize()
        {
            PlayerStart.Run(player =>
            {
                OpenTheWorldEvent();
                Press(Shown<WorldEventView>(), "OnClosePressed");
                BuyApartments();

                var prize = player.Server.ReceivedChangeEvents.OfType<ReceiveWorldEventPrizeChangeEventMessage>().Single();
                Assert.Equal((23001, 5, 6, 23002, 1), (prize.worldEventId, prize.threshold, prize.userCount, prize.itemReward.itemId, prize.itemReward.itemQuantity));
                Assert.NotNull(Shown<WorldEventRewardView>());
            });
        }

        // Job 49: the next threshold bought in the event's dialog.
        [Fact]
        public void TheWorldEventsDialogBuysTheItemsMissingToTheNextThreshold()
        {
            PlayerStart.Run(player =>
            {
                OpenTheWorldEvent();
                Press(Shown<WorldEventView>().GetComponentsInChildren<WorldEventItemView>()[0], "OnBuyButtonPressed");
                EngineLoop.RunFrames(300, 0.1f);

                // Lanterns 3 of 5: the 2 missing cost their share of the first tier's 20 gems.
                var purchase = player.Server.ReceivedChangeEvents.OfType<BuyWorldEventResourceChangeEventMessage>().Single();
                Assert.Equal((23001, 2, 8, true), (purchase.itemQuantity.itemId, purchase.itemQuantity.quantity, purchase.favorCost, purchase.isBuyThreshold));
                Assert.Equal(5, player.Server.ReceivedChangeEvents.OfType<ReceiveWorldEventPrizeChangeEventMessage>().Single().threshold);
            });
        }

        // Job 51: apartments bought drop the loot of their table: the purchase goes to the server wrapped in the loot
        // it dropped, and the lanterns are in storage.
        [Fact]
        public void ApartmentsBoughtDropTheLanternsOfTheirLootTable()
        {
            PlayerStart.Run(player =>
            {
                BuyApartments();

                var loot = player.Server.ReceivedChangeEvents.OfType<LootChangeEventMessage>().Single();
                Assert.IsType<AddCellChangeEventMessage>(loot.wrappedChangeEventMessage.GetContainedMessage());
                Assert.Equal(1, loot.lootDropIds.data[23001]);
                Assert.Equal(3, BoardStorageManager.Instance.GetNumberInStorage(23001));
            });
        }
    }
}
