using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.CellBoard;
using Belsavel.CellBoard.NPCs;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.Game.Trade;
using Belsavel.Game.Trade.ChangeEvents;
using Belsavel.Game.WorldEvent;
using Belsavel.Items.ChangeEvents;
using Belsavel.Loot;
using Belsavel.UI;
using Belsavel.WorldEvent;
using Belsavel.WorldEvent.ChangeEvents;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// Jobs 43-52 from the player's start, on the content it ships: the side shop and the trading post, the world
    /// event, the citizens' bubbles, loot drops, scheduled grants.
    /// </summary>
    [Collection("Unity engine")]
    public class StartTradeTests
    {
        // The content's side shop, the world event's building and what a transient citizen says.
        const ulong kSideShopCell = 30;
        const ulong kEventBuildingCell = 23003;
        const int kTransientCitizenResponse = 23002;

        /// <summary>
        /// A button of a view pressed, by its name (none: the view's own), and the frames run.
        /// </summary>
        static void Press(Component view, string button)
        {
            Views.Click((button == null ? view.transform : view.transform.Find(button)).GetComponent<Button>());
            EngineLoop.RunFrames(10, 0.1f);
        }

        static T Shown<T>() where T : Component
        {
            return ViewManagerRegistry.MainViewManager.GetComponentsInChildren<T>().Single();
        }

        /// <summary>
        /// The side shop tapped on the board: the trading dialog, on the player's sale slots.
        /// </summary>
        static TradingView OpenTheSideShop()
        {
            Touches.Tap(Cell.GetCellWithCellId(kSideShopCell).gameObject);
            EngineLoop.RunFrames(30, 0.1f);
            return Shown<TradingView>();
        }

        static TradingSellCellView SaleSlot(TradingView trading, int index)
        {
            return trading.SellCollectionView.transform.Find(index.ToString()).GetComponent<TradingSellCellView>();
        }

        static T Received<T>(Player.Player player)
        {
            return player.Server.ReceivedChangeEvents.OfType<T>().Single();
        }

        /// <summary>
        /// The frames until the change events queued are sent and answered.
        /// </summary>
        static void Flush()
        {
            EngineLoop.RunFrames(300, 0.1f);
        }

        // Job 43: the side shop tapped, its empty slot pressed, two of the goods picked from storage and their sale
        // confirmed: listed at the total the dialog shows and, the first advert of the hour being free, advertised; the
        // side shop asked for again still holds it. Once a buyer has bought it (the server's answer, which the stand-in
        // has no buyers for), the slot pressed collects that total (job 44).
        [Fact]
        public void GoodsPickedForAnEmptySlotOfTheSideShopAreListedAndAdvertised()
        {
            PlayerStart.Run(player =>
            {
                Press(SaleSlot(OpenTheSideShop(), 2), null);
                TradingItemSelectionView picker = Shown<TradingItemSelectionView>();
                Views.Click(picker.TradingItemSelectionCollectionView.GetComponentInChildren<StorageCollectionItemView>().GetComponent<Button>());
                EngineLoop.RunFrames(10, 0.1f);
                var price = picker.GetComponentInChildren<TradingItemPriceSelectionView>();
                price.transform.Find("_selectedContainer/_quantityStepper/_plusButton").GetComponent<EventTrigger>().OnPointerClick(new PointerEventData(null));
                int total = int.Parse(price.transform.Find("_selectedContainer/_priceLabel").GetComponent<FontController>().text);
                Press(price, "_selectedContainer/OnConfirmPressed");
                Flush();

                var listing = Received<AddSaleItemChangeEventMessage>(player);
                Assert.Equal((2, 2, total), (listing.slotIndex, listing.itemQuantity.quantity, listing.price));
                Assert.Equal((2, 0), (Received<AdvertiseSaleItemChangeEventMessage>(player).slotIndex, Received<AdvertiseSaleItemChangeEventMessage>(player).cost));
                ReopenAfterTheBackOff();
                Assert.Equal(listing.itemQuantity.itemId, UserSideShop.Instance.SaleItemList.SaleItemForSlotIndex(2).ItemId);

                ((SaleItem)UserSideShop.Instance.SaleItemList.SaleItemForSlotIndex(2)).SetSold();
                UserSideShop.Instance.UserSideShopUpdated();
                int coins = AppUserInfo.Instance.UserInfo.cash;
                Press(SaleSlot(Shown<TradingView>(), 2), null);
                Press(Shown<TradingView>(), "OnClosePressed");
                Assert.Equal(coins + total, AppUserInfo.Instance.UserInfo.cash);
            });
        }

        /// <summary>
        /// The side shop closed, 65 s passed (past its 60 s back-off) and opened again: it asks the server for the shop
        /// again, and the frames until the answer.
        /// </summary>
        static void ReopenAfterTheBackOff()
        {
            Press(Shown<TradingView>(), "OnClosePressed");
            TimeUtils.timeSkew += 65;
            try
            {
                OpenTheSideShop();
                Flush();
            }
            finally
            {
                TimeUtils.timeSkew -= 65;
            }
        }

        // Job 44: the sold slot pressed collects its coins, once: in the side shop asked for again, it is free.
        [Fact]
        public void TheSoldSlotOfTheSideShopPressedCollectsItsCoins()
        {
            PlayerStart.Run(player =>
            {
                int coins = AppUserInfo.Instance.UserInfo.cash;
                TradingView trading = OpenTheSideShop();
                Press(SaleSlot(trading, 0), null);
                Flush();
                ReopenAfterTheBackOff();
                trading = Shown<TradingView>();
                Press(SaleSlot(trading, 0), null);
                Press(Shown<TradingItemSelectionView>(), "OnClosePressed");
                Flush();
                Press(trading, "OnClosePressed");

                Assert.Equal(2, player.Server.ReceivedRequests.OfType<GetSideShopMessage>().Count());
                Assert.Equal(0, Received<CollectProfitForSaleItemChangeEventMessage>(player).slotIndex);
                Assert.Equal(coins + 10, AppUserInfo.Instance.UserInfo.cash);
            });
        }

        // Job 45: the trading post's tab asks the server for the post; an offer of the post it sends pressed buys it.
        // No cell of the post, empty or bought, shows a badge: none of its items counts for one.
        [Fact]
        public void AnOfferOfTheTradingPostTheServerSentIsBought()
        {
            PlayerStart.Run(player =>
            {
                TradingView trading = OpenTheSideShop();
                Press(trading, "OnBuyTabPressed");
                Assert.Contains(player.Server.ReceivedRequests, request => request is GetTradingPostMessage);
                Press(trading.BuyCollectionView.GetComponentsInChildren<TradingBuyCellView>()[0], null);
                Flush();
                Assert.DoesNotContain(trading.BuyCollectionView.GetComponentsInChildren<TradingBuyCellView>(),
                    cell => cell.transform.Find("_badgeContainer").gameObject.activeInHierarchy);
                Press(trading, "OnClosePressed");

                var purchase = Received<BuySaleItemChangeEventMessage>(player);
                Assert.Equal(("neighbour", 200, 3, 10), (purchase.userProfileId, purchase.itemQuantity.itemId, purchase.itemQuantity.quantity, purchase.price));
            });
        }

        // Job 46: the slot for sale pressed is unlocked for its gems; the listing on sale pressed shows the tooltip it is
        // withdrawn from, in the side shop opened again after a tooltip was shown.
        [Fact]
        public void TheSlotForSaleIsUnlockedAndTheListingOnSaleWithdrawn()
        {
            PlayerStart.Run(player =>
            {
                Press(SaleSlot(OpenTheSideShop(), 1), null);
                Press(Shown<TradingView>(), "OnClosePressed");
                TradingView trading = OpenTheSideShop();
                Press(SaleSlot(trading, 3), null);
                Press(SaleSlot(trading, 1), null);
                Press(Shown<TradingSaleItemTooltipView>(), "OnWithdrawPressed");
                Flush();
                Press(trading, "OnClosePressed");

                var unlock = Received<UnlockSideShopSlotChangeEventMessage>(player);
                Assert.Equal((5, 4), (unlock.cost, unlock.slotQuantity));
                Assert.Equal(1, Received<DiscardSaleItemChangeEventMessage>(player).slotIndex);
            });
        }

        // Job 47: the side shop opened with a listing due asks the server for the shop again, and reads its answer.
        [Fact]
        public void TheSideShopOpenedWithAListingDueIsAskedForAgain()
        {
            PlayerStart.Run(player =>
            {
                Press(OpenTheSideShop(), "OnClosePressed");

                var request = player.Server.ReceivedRequests.OfType<GetSideShopMessage>().Single();
                Assert.Equal(("shop-23", "me"), (request.sideShopDigest, request.profileId));
                Assert.True(UserSideShop.Instance.LastSideShopPollTime > 0);
                Assert.Equal(3, UserSideShop.Instance.SlotQuantity);
            });
        }

        /// <summary>
        /// No notice of the login, queued to show once the first dialog closes, before the dialog a test opens next.
        /// </summary>
        static void NoNotices(TestContent content)
        {
            var notices = content.Get<DisplayNotice.DisplayNoticesMessage>("DisplayNotices");
            notices.displayNotices.Clear();
            content.Set("DisplayNotices", notices);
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
                    // Taken by the city hall, which the first-time tutorial centred the camera on: dragged onto free land.
                    Touches.Drag(UnityEngine.Object.FindObjectsOfType<AppCell>().Single(cell => !cell.IsPlacedInWorld()), new Vector3(7f, 0f, 13f));
                    Press(Shown<ItemMoveView>(), "_buyButton");
                    StartTests.CloseShop(shop);
                    EngineLoop.RunFrames(300, 0.1f);
                    return;
                }
                StartTests.CloseShop(shop);
            }
            Assert.Fail("no apartments in the shop");
        }

        // Job 48: the event's building tapped opens the world event's dialog, whose rules are closed by their button;
        // so does its HUD button; lanterns gained past the first threshold (apartments' loot) reach the first prize,
        // which the reward dialog shows once the event's dialog is closed and collects by its button.
        [Fact]
        public void TheWorldEventsHUDButtonOpensItsDialogAndItemsGainedPastAThresholdReceiveItsPrize()
        {
            PlayerStart.Run(player =>
            {
                Touches.Tap(Cell.GetCellWithCellId(kEventBuildingCell).gameObject);
                EngineLoop.RunFrames(10, 0.1f);
                // Short of the last threshold, the grand prize cannot be bought: its price is hidden with its button.
                Assert.False(Shown<WorldEventView>().transform.Find("_grandPrizeBuyButtonContainer/_grandPrizeBuyPriceLabel").gameObject.activeInHierarchy);
                Press(Shown<WorldEventView>(), "OnInfoButtonPressed");
                Assert.NotEmpty(Shown<WorldEventInfoView>().transform.Find("_bodyLabel").GetComponent<FontController>().text);
                Press(Shown<WorldEventInfoView>(), "OnClosePressed");
                Assert.Empty(ViewManagerRegistry.MainViewManager.GetComponentsInChildren<WorldEventInfoView>());
                Press(Shown<WorldEventView>(), "OnClosePressed");
                OpenTheWorldEvent();
                Press(Shown<WorldEventView>(), "OnClosePressed");
                BuyApartments();

                var prize = player.Server.ReceivedChangeEvents.OfType<ReceiveWorldEventPrizeChangeEventMessage>().Single();
                Assert.Equal((23001, 5, 6, 23002, 1), (prize.worldEventId, prize.threshold, prize.userCount, prize.itemReward.itemId, prize.itemReward.itemQuantity));
                Assert.Equal("You earned Festival Statue!", Shown<WorldEventRewardView>().transform.Find("_headerLabel").GetComponent<FontController>().text);
                Press(Shown<WorldEventRewardView>(), "OnCollectPressed");
                Assert.Empty(ViewManagerRegistry.MainViewManager.GetComponentsInChildren<WorldEventRewardView>());
            }, NoNotices);
        }

        // Job 48, the last threshold: lanterns gained past both thresholds bring both prizes; once the first is
        // collected (the prize flown into storage opens the HUD's shop panel, which a touch on the board closes), the
        // grand prize's reward dialog shows.
        [Fact]
        public void ItemsGainedPastTheLastThresholdShowTheGrandPrize()
        {
            PlayerStart.Run(player =>
            {
                BuyApartments();
                Press(Shown<WorldEventRewardView>(), "OnCollectPressed");
                Touches.Tap(GameObject.Find("CameraInput"));
                EngineLoop.RunFrames(10, 0.1f);

                Assert.Equal(new[] { 5, 10 }, player.Server.ReceivedChangeEvents.OfType<ReceiveWorldEventPrizeChangeEventMessage>().Select(prize => prize.threshold));
                Assert.True(Shown<WorldEventRewardView>().transform.Find("_grandPrizeBadgeContainer").gameObject.activeSelf);
            }, content =>
            {
                NoNotices(content);
                var user = content.Get<UserWorldEventMessage>("UserWorldEvent");
                user.userCount = 8;
                content.Set("UserWorldEvent", user);
            });
        }

        // Job 49: the next threshold bought in the event's dialog, at the process's second login (each makes a world
        // event manager): the prize reached, the dialog's slider finishes and the dialog closes.
        [Fact]
        public void TheWorldEventsDialogBuysTheItemsMissingToTheNextThreshold()
        {
            PlayerStart.Run(player => { });
            PlayerStart.Run(player =>
            {
                OpenTheWorldEvent();
                Press(Shown<WorldEventView>().GetComponentsInChildren<WorldEventItemView>()[0], "_buyButtonContainer/OnBuyButtonPressed");
                EngineLoop.RunFrames(300, 0.1f);

                // Lanterns 3 of 5: the 2 missing cost their share of the first tier's 20 gems.
                var purchase = player.Server.ReceivedChangeEvents.OfType<BuyWorldEventResourceChangeEventMessage>().Single();
                Assert.Equal((23001, 2, 8, true), (purchase.itemQuantity.itemId, purchase.itemQuantity.quantity, purchase.favorCost, purchase.isBuyThreshold));
                Assert.Equal(5, player.Server.ReceivedChangeEvents.OfType<ReceiveWorldEventPrizeChangeEventMessage>().Single().threshold);
                Assert.Empty(ViewManagerRegistry.MainViewManager.GetComponentsInChildren<WorldEventView>());
            });
        }

        // Job 51: apartments bought drop the loot of their table: the purchase goes to the server wrapped in the loot
        // it dropped; a citizen brings the lanterns by the apartments, into storage, and leaves once its bubble and
        // speech (the content's words for such a citizen) are over.
        [Fact]
        public void ApartmentsBoughtDropTheLanternsOfTheirLootTable()
        {
            PlayerStart.Run(player =>
            {
                var left = new List<NPC>();
                NPC.NPCCallback leaving = left.Add;
                NPC.GameObjectDestroyedEvent += leaving;
                BuyApartments();
                NPC.GameObjectDestroyedEvent -= leaving;

                var loot = player.Server.ReceivedChangeEvents.OfType<LootChangeEventMessage>().Single();
                Assert.IsType<AddCellChangeEventMessage>(loot.wrappedChangeEventMessage.GetContainedMessage());
                Assert.Equal(1, loot.lootDropIds.data[23001]);
                Assert.Single(left.OfType<TransientCitizenBehaviour>().Distinct());
                Assert.True(CitizenTextGenerator.Instance.LastSeenTimeForId(kTransientCitizenResponse) > 0, "the citizen said nothing");
                Assert.Equal(3, BoardStorageManager.Instance.GetNumberInStorage(23001));
            });
        }

        // Job 50: a citizen walking the content's roads shows its bubble; the bubble tapped goes to the server wrapped
        // in the loot it dropped, and the wood is in storage.
        [Fact]
        public void ACitizensBubbleTappedDropsTheWoodOfItsLootTable()
        {
            PlayerStart.Run(player =>
            {
                CTATapResponder bubble = null;
                for (int frame = 0; frame < 3000 && bubble == null; frame++)
                {
                    EngineLoop.RunFrame(0.1f);
                    bubble = UnityEngine.Object.FindObjectsOfType<CTATapResponder>().FirstOrDefault(cta => cta.OnTapDelegate is CitizenShowingCTAStateMachineBehaviour);
                }
                int wood = BoardStorageManager.Instance.GetNumberInStorage(200);
                Touches.Tap(bubble.gameObject);
                Flush();

                var loot = player.Server.ReceivedChangeEvents.OfType<LootChangeEventMessage>().Single();
                Assert.IsType<RegularCitizenChangeEventMessage>(loot.wrappedChangeEventMessage.GetContainedMessage());
                Assert.Equal(wood + 2, BoardStorageManager.Instance.GetNumberInStorage(200));
            });
        }

        // Job 52: the city hall upgraded to level 2 from the HUD's button, sped up and its completion tapped reaches
        // the grant the content schedules at that level.
        [Fact]
        public void TheCityHallUpgradedToLevel2GrantsTheItemsScheduledAtIt()
        {
            PlayerStart.Run(player =>
            {
                HUDView hud = Shown<HUDView>();
                Press(hud, "CityHallButton");
                Press(Shown<CityHallView>(), "_upgradeAvailableView/_buyUpgradeButton");
                Press(hud, "CityHallButton");
                Press(Shown<CityHallView>(), "_upgradeInProgressView/SpeedupButton");
                Touches.Tap(Cell.GetCellWithCellId(1).GetComponentInChildren<CTATapResponder>().gameObject);
                Flush();

                var grant = player.Server.ReceivedChangeEvents.OfType<GrantScheduledItemChangeEventMessage>().Single();
                Assert.Equal((23001, 23002, 1), (grant.thresholdId, grant.itemId, grant.quantity));
            }, content =>
            {
                var levels = content.Get<CityHallLevelDictionaryMessage>("CityHallLevelList");
                ((CityHallLevelMessage)levels.data[2]).requiredPopulation = 0;
                content.Set("CityHallLevelList", levels);
            });
        }
}
}
