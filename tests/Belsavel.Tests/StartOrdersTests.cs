using System.Linq;
using System.Reflection;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.Game.TimedOrderset;
using Belsavel.Loot;
using Belsavel.OrderBoard;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Belsavel.Tests.PlayerStart;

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

        static T Sent<T>(Player.Player player, int count = 1)
        {
            // The frames that send the queued change events (count of them in all) and read the answer.
            for (int i = 0; i < 100 && player.Server.ReceivedChangeEvents.OfType<T>().Count() < count; i++)
            {
                EngineLoop.RunFrames(5, 0.1f);
            }
            return player.Server.ReceivedChangeEvents.OfType<T>().Last();
        }

        /// <summary>
        /// The text of a view's field where it is shown, else null.
        /// </summary>
        static string Text(Component view, string field)
        {
            var text = (FontController)view.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            return text.gameObject.activeInHierarchy ? text.text : null;
        }

        const ulong kCityHallCell = 1;
        const ulong kBakeryCell = 23;
        const ulong kRuinCell = 22001;
        const ulong kBridgeCell = 22002;
        const ulong kBoardwalkCell = 22003;
        const int kRepairedBridge = 22005;
        const int kWood = 200;
        const int kFlour = 211;
        const int kPermit = 230;

        static GameObject Cell(ulong cellId)
        {
            return Belsavel.CellBoard.Cell.GetCellWithCellId(cellId).gameObject;
        }

        static void Tap(GameObject target)
        {
            Touches.Tap(target);
            EngineLoop.RunFrames(10, 0.1f);
        }

        [Fact]
        public void TheBakeryIsMasteredByTheOrdersDeliveredFromItsOrderBoard()
        {
            PlayerStart.Run(player =>
            {
                Assert.Empty(Exceptions(() =>
                {
                    Tap(Cell(kBakeryCell));
                    Press(Shown<OrderBoardView>(), "_normalContainer/_deliverButton");
                    var completion = Sent<OrderManagerCompleteOrderChangeEventMessage>(player);
                    Assert.Equal(("order-22001", false, false), (completion.orderHash, completion.shouldDiscard, completion.shouldBuyMissingItems));
                    // The two flour taken.
                    Assert.Equal(0, BoardStorageManager.Instance.GetNumberInStorage(kFlour));

                    // The board reopened by one tap delivers the next order (the wheat), which earns the first mastery star;
                    // each good's cell shows one quantity, the new order's.
                    Tap(Cell(kBakeryCell));
                    Assert.All(Shown<OrderBoardView>().GetComponentsInChildren<OrderBoardRequiredItemView>(), good => Assert.Single(good.GetComponentsInChildren<FontController>()));
                    Press(Shown<OrderBoardView>(), "_normalContainer/_deliverButton");
                    var next = (OrderManagerCompleteOrderChangeEventMessage)Sent<LootChangeEventMessage>(player).wrappedChangeEventMessage.GetContainedMessage();
                    Assert.Equal("order-22002", next.orderHash);

                    // The server's refill answers the low buffer: its orders of the wood and wheat the user holds, one by
                    // one, master the bakery (five orders), which becomes the mastered bakery.
                    for (int i = 0; i < 10 && Shown<MasteredBusinessRewardView>() == null; i++)
                    {
                        EngineLoop.RunFrames(10, 0.1f);
                    }
                    Press(Shown<MasteredBusinessRewardView>(), "CloseButton");
                    for (int order = 0; order < 3; order++)
                    {
                        Tap(Cell(kBakeryCell));
                        Press(Shown<OrderBoardView>(), "_normalContainer/_deliverButton");
                        Sent<OrderManagerCompleteOrderChangeEventMessage>(player, 2 + order);
                    }
                    Assert.Equal(new[] { "order-22001", "order-22004", "order-22005", "order-22006" },
                        player.Server.ReceivedChangeEvents.OfType<OrderManagerCompleteOrderChangeEventMessage>().Select(completed => completed.orderHash));

                    // The city hall's revenue collection and dialog count it; tapped, it shows its name and daily revenue
                    // (four tiles at 25 coins).
                    Tap(Cell(kCityHallCell).GetComponentInChildren<CTATapResponder>().gameObject);
                    Assert.Equal("Mastered businesses: 1", Text(Shown<RevenueCollectionView>(), "_messageLabel"));
                    Press(Shown<HUDView>(), "CityHallButton");
                    CityHallView cityHall = Shown<CityHallView>();
                    Assert.Equal("Mastered businesses: 1", Text(cityHall, "_masteredBusinessesText"));
                    Press(cityHall, "CloseButton");
                    Tap(Cell(kBakeryCell));
                    MasteredBusinessView mastered = Shown<MasteredBusinessView>();
                    Assert.Equal(("Bakery", "100"), (Text(mastered, "_businessName"), Text(mastered, "_dailyRevenueAmount")));
                    // A tap beside it lets the bakery go and hides it.
                    Tap(Cell(kCityHallCell));
                    Assert.Null(Shown<MasteredBusinessView>());
                }));
            }, content =>
            {
                // The next order is ready at once after a delivery.
                var constants = content.Get<AppConstantsMessage>("AppConstants");
                constants.orderSubmitRefreshTimePerCityHallLevelSchedule.data[0] = 0;
                content.Set("AppConstants", constants);
            });
        }

        [Fact]
        public void TheBufferOfOrdersLowAfterADeliveryIsRefilledByTheServer()
        {
            PlayerStart.Run(player =>
            {
                Tap(Cell(kBakeryCell));
                Press(Shown<OrderBoardView>(), "_normalContainer/_deliverButton");
                Sent<OrderManagerCompleteOrderChangeEventMessage>(player);
                Assert.Contains(player.Server.ReceivedRequests, request => request is OrderManagerRefillBufferedOrdersMessage);
                var buffer = AppOrderManager.Instance.GetSystem<OrderManagerBufferedOrdersSystem<AppOrder, AppBufferedOrders>>();
                for (int i = 0; i < 100 && !buffer.HasOrderForKey("order-22004"); i++)
                {
                    EngineLoop.RunFrames(5, 0.1f);
                }
                Assert.True(buffer.HasOrderForKey("order-22004"));
            });
        }

        [Fact]
        public void AnOrderSlotLeftEmptyGetsAnOrderFromTheServersRefill()
        {
            PlayerStart.Run(player =>
            {
                Tap(Cell(kBakeryCell));
                Press(Shown<OrderBoardView>(), "_normalContainer/_deliverButton");
                Sent<OrderManagerCompleteOrderChangeEventMessage>(player);
                // With no buffered orders the slot is left empty until the server's refill fills it.
                var bakery = Cell(kBakeryCell).GetComponent<BusinessCellBehaviour>();
                for (int i = 0; i < 100 && bakery.ActiveOrderHash == null; i++)
                {
                    EngineLoop.RunFrames(5, 0.1f);
                }
                Assert.NotNull(bakery.ActiveOrderHash);
            }, content => content.Set("BufferedOrders", new UserBufferedOrdersMessage()));
        }

        [Fact]
        public void TheBakerysFirstMasteryStarGivesItsPermit()
        {
            PlayerStart.Run(player =>
            {
                int permits = BoardStorageManager.Instance.GetNumberInStorage(kPermit);
                Tap(Cell(kBakeryCell));
                Press(Shown<OrderBoardView>(), "_normalContainer/_deliverButton");
                // The order goes to the server with the mastery's loot.
                var loot = Sent<LootChangeEventMessage>(player);
                Assert.IsType<OrderManagerCompleteOrderChangeEventMessage>(loot.wrappedChangeEventMessage.GetContainedMessage());
                Assert.Equal(1, loot.lootDropIds.data[22001]);
                // The order's permit and the mastery's.
                Assert.Equal(permits + 2, BoardStorageManager.Instance.GetNumberInStorage(kPermit));
                for (int i = 0; i < 10 && Shown<MasteredBusinessRewardView>() == null; i++)
                {
                    EngineLoop.RunFrames(10, 0.1f);
                }
                // The permit shown, no count of boxes left is.
                Assert.Null(Text(Shown<MasteredBusinessRewardView>(), "mysteryBoxQuantityLabel"));
                Press(Shown<MasteredBusinessRewardView>(), "CloseButton");
                Assert.Null(Shown<MasteredBusinessRewardView>());
            }, content =>
            {
                // The bakery has filled one order: the next gives its first mastery star.
                var board = content.Get<BoardMessage>("Board");
                board.cells.OfType<AppCellMessage>().Single(cell => cell.BaseCell.cellId == kBakeryCell).completedOrders = 1;
                content.Set("Board", board);
            });
        }

        [Fact]
        public void DeliveringNowBuysTheMissingFlourWithGems()
        {
            PlayerStart.Run(player =>
            {
                Tap(Cell(kBakeryCell));
                Press(Shown<OrderBoardView>(), "_normalContainer/_missingIngredientsButton");
                var completion = Sent<OrderManagerCompleteOrderChangeEventMessage>(player);
                Assert.Equal(("order-22001", true), (completion.orderHash, completion.shouldBuyMissingItems));
                Assert.Equal(3, completion.missingItemsClientFavorCost);
                Assert.Equal(0, BoardStorageManager.Instance.GetNumberInStorage(kFlour));
            }, content =>
            {
                var board = content.Get<BoardMessage>("Board");
                board.userItems.data[kFlour] = new UserItemMessage(kFlour, 1);
                content.Set("Board", board);
            });
        }

        [Fact]
        public void ADiscardedOrdersCooldownIsSpedUp()
        {
            PlayerStart.Run(player =>
            {
                Tap(Cell(kBakeryCell));
                Press(Shown<OrderBoardView>(), "_normalContainer/_refreshButton");
                Press(Shown<OrderBoardDeleteConfirmView>(), "DeleteButton");
                var discard = Sent<OrderManagerCompleteOrderChangeEventMessage>(player);
                Assert.Equal(("order-22001", true), (discard.orderHash, discard.shouldDiscard));

                // The next order waits out the discard's cooldown: the board shows none of the order's buttons, and its
                // speed-up skips it.
                Assert.DoesNotContain(Shown<OrderBoardView>().GetComponentsInChildren<Button>(), button => new[] { "_deliverButton", "_missingIngredientsButton", "_refreshButton" }.Contains(button.name));
                Press(Shown<OrderBoardView>(), "_refreshingContainer/_speedUpButton");
                Assert.True(Sent<OrderManagerFertilizeCooldownOnOrderChangeEventMessage>(player).clientFavorCost > 0);
            });
        }

        [Fact]
        public void TheCityHallsRevenueIsCollectedByTappingItsBubble()
        {
            PlayerStart.Run(player =>
            {
                int coins = AppUserInfo.Instance.UserInfo.cash;
                Tap(Cell(kCityHallCell).GetComponentInChildren<CTATapResponder>().gameObject);
                Assert.NotNull(Shown<RevenueCollectionView>());
                Assert.Equal(100, Sent<CollectRevenueChangeEventMessage>(player).totalRevenue);
                Assert.Equal(coins + 100, AppUserInfo.Instance.UserInfo.cash);
            });
        }

        [Fact]
        public void TheRuinIsRepairedFromItsDialogWithTheWoodBoughtWhereItIsShort()
        {
            PlayerStart.Run(player =>
            {
                // The wood bought, the repair starts.
                Tap(Cell(kRuinCell));
                LocationConstructionView repair = Shown<LocationConstructionView>();
                // The repair gives no population (its reward hidden); the wood short, buy all shows its cost.
                Assert.Equal((null, "1"), (Text(repair, "_populationRewardText"), Text(repair, "_buyAllCostText")));
                // The coins' part shows its amount, not a level.
                Assert.Contains(repair.GetComponentsInChildren<PartsNeededItemView>(), part => (Text(part, "_quantityLabel"), Text(part, "_lockedLabel")) == ("300", null));
                Press(repair, "_buyAllButtonContainer/BuyAllButton");
                Sent<BuyAllItemsChangeEventMessage>(player);
                var upgrade = Sent<UpgradeCellChangeEventMessage>(player);
                Assert.Equal((kRuinCell, 22002), (upgrade.cellChangeEventMessage.cellId, upgrade.newItemId));
            }, content =>
            {
                var board = content.Get<BoardMessage>("Board");
                board.userItems.data[kWood] = new UserItemMessage(kWood, 1);
                content.Set("Board", board);
            });
        }

        [Fact]
        public void TheBoardwalksTimedOrdersAreSent()
        {
            PlayerStart.Run(player =>
            {
                // Twice in the session: once the rewards are closed, the boardwalk tapped again opens the next set the
                // server sent, whose balloons show too (the first set's come from the pool the content's preload map
                // fills, the next set's load as its dialog shows).
                for (int set = 1; set <= 2; set++)
                {
                    Tap(Cell(kBoardwalkCell));
                    // The set's end counts down as a positive h:mm:ss, before a set is sent and after.
                    Assert.Matches(@"^(?!0+:00:00$)\d+:\d\d:\d\d$", PlayerStart.Text(Shown<TimedOrderSetView>(), "_countdownLabel"));
                    if (set == 1)
                    {
                        // The recap of the info button hides the HUD until it is closed.
                        Press(Shown<TimedOrderSetView>(), "InfoButton");
                        Assert.Equal(HUDStack.State.Hidden, HUDStack.Instance.GetCurrentState<HUDStack.State>());
                        Press(Shown<TimedOrderSetTutorialView>(), "_buttonContainer/CloseButton");
                        Assert.Equal(HUDStack.State.Boardwalk, HUDStack.Instance.GetCurrentState<HUDStack.State>());

                        Press(Shown<TimedOrderSetView>(), "_deliverButton");
                        Sent<TimedOrderCompleteOrderChangeEventMessage>(player, 2);
                        Assert.Equal(2, player.Server.ReceivedChangeEvents.OfType<TimedOrderCompleteOrderChangeEventMessage>().Count());
                    }
                    else
                    {
                        // The first set took the user's four wheat: the next asks for wheat the user lacks, which buy all
                        // pays for with gems.
                        Press(Shown<TimedOrderSetView>(), "_buyAllButton");
                        Assert.Equal(4, Sent<TimedOrderCompleteOrdersetWithFavorChangeEventMessage>(player).favorAmount);
                    }

                    // The set completed: its tickets are shown as balloons, popped to collect them.
                    Press(Shown<TimedOrderSetOrderCompleteView>(), "ContinueButton");
                    Sent<TimedOrderCompleteOrdersetChangeEventMessage>(player, set);
                    TimedOrderSetRewardView rewards = Shown<TimedOrderSetRewardView>();
                    Assert.Equal(3, rewards.GetComponentsInChildren<TimedOrderSetRewardItemView>().Length);
                    foreach (TimedOrderSetRewardItemView balloon in rewards.GetComponentsInChildren<TimedOrderSetRewardItemView>())
                    {
                        Press(balloon, "BalloonButton");
                    }
                    Assert.Equal("50", Text(rewards, "_ticketsEarnedLabel"));
                    Press(rewards, "CloseButton");
                    Assert.Null(Shown<TimedOrderSetRewardView>());
                }
            });
        }

        [Fact]
        public void TheTimedOrderSetsCooldownIsSkipped()
        {
            PlayerStart.Run(player =>
            {
                Tap(Cell(kBoardwalkCell));
                // The set's reward is shown by the cooldown's container only.
                TimedOrderSetView boardwalk = Shown<TimedOrderSetView>();
                Assert.Equal((null, "x3"), (Text(boardwalk, "_rewardQuantityLabel"), Text(boardwalk, "_cooldownRewardQuantityLabel")));
                Press(boardwalk, "_speedUpCooldown");
                Assert.True(Sent<TimedOrderSpeedUpCooldownWithFavorChangeEventMessage>(player).favorAmount > 0);
            }, content =>
            {
                // Half of the set's 512 s cooldown is left.
                var timedOrders = content.Get<AppTimedOrderSetMessage>("TimedOrderList");
                timedOrders.AppTimerComponentMessage.cooldown = TimeUtils.Now + 256;
                timedOrders.AppTimerComponentMessage.startTime = TimeUtils.Now - 256;
                content.Set("TimedOrderList", timedOrders);
            });
        }

        [Fact]
        public void AFreshTimedOrderSetIsAskedOfTheServer()
        {
            PlayerStart.Run(player =>
            {
                Tap(Cell(kBoardwalkCell));
                Press(Shown<TimedOrderSetView>(), "_refreshButton");
                Press(Shown<TimedOrderSetRefreshConfirmView>(), "ConfirmButton");
                for (int i = 0; i < 100 && !player.Server.ReceivedRequests.OfType<TimedOrderRequestOrderMessage>().Any(); i++)
                {
                    EngineLoop.RunFrames(5, 0.1f);
                }
                Assert.True(player.Server.ReceivedRequests.OfType<TimedOrderRequestOrderMessage>().Single().forceRefresh);
            });
        }

        [Fact]
        public void TheBridgesFirstStageOrderIsDeliveredFromItsRepairOrderSet()
        {
            PlayerStart.Run(player =>
            {
                Tap(Cell(kBridgeCell));
                RepairOrderSetView orderSet = Shown<RepairOrderSetView>();
                Press(orderSet.OrderContainer.GetComponentInChildren<RepairOrderSetOrderView>(), "_readyToDeliverContainer/DeliverButton");
                var delivery = Sent<RepairOrderSetDeliverOrderChangeEventMessage>(player);
                Assert.Equal((kBridgeCell, kWood, 3), (delivery.cellChangeEventMessage.cellId, delivery.orderMessage.requiredItemId, delivery.orderMessage.requiredCount));

                // The stage's two planks bought with gems (3 each, off the HUD's gems), the stage completed by the
                // button of its dialog.
                int gems = DisplayValueManager.GetActualValue<int>(DisplayValueManager.kFavorKey);
                Press(orderSet, "_repeatableItemContainer/_repeatableItemGemButton");
                Press(orderSet, "_repeatableItemContainer/_repeatableItemGemButton");
                Assert.Equal(gems - 6, DisplayValueManager.GetActualValue<int>(DisplayValueManager.kFavorKey));
                Assert.False(orderSet.transform.Find("_repeatableItemContainer/_repeatableItemGemButton/_repeatableItemGemCost").gameObject.activeInHierarchy);
                Press(orderSet, "_completeStageButton");
                int wood = BoardStorageManager.Instance.GetNumberInStorage(kWood);
                Press(Shown<RepairOrderSetStageCompleteView>(), "ContinueButton");
                Assert.Equal(kBridgeCell, Sent<RepairOrderSetCompleteStageChangeEventMessage>(player).cellChangeEventMessage.cellId);

                // It was the set's last stage: the cell is upgraded to the repaired bridge (the set's upgrade sends no
                // change event of its own) and the set's five wood are given; the repaired bridge, tapped, needs no road
                // and logs no error.
                Assert.Equal(kRepairedBridge, Belsavel.CellBoard.Cell.GetCellWithCellId(kBridgeCell).CellInfo.BaseCell.itemId);
                Assert.Equal(wood + 5, BoardStorageManager.Instance.GetNumberInStorage(kWood));
                Assert.Empty(Exceptions(() => Tap(Cell(kBridgeCell)), LogType.Error));
                Assert.Null(Shown<DisconnectedRoadsView>());
                Assert.Null(Cell(kBridgeCell).GetComponent<DisconnectedCellBehaviour>());
            });
        }

        [Fact]
        public void TheCityHallsNextLevelShowsWhatItAsksFor()
        {
            PlayerStart.Run(player =>
            {
                // The population is short of the next level's.
                Press(Shown<HUDView>(), "CityHallButton");
                CityHallView cityHall = Shown<CityHallView>();
                Assert.Equal("No mastered businesses yet", cityHall.transform.Find("_masteredBusinessesText").GetComponent<FontController>().text);
                Press(cityHall, "_upgradeAvailableView/_populationView/PopulationProgressButton");
                Assert.True(Shown<CityHallInfoTooltipView>().transform.Find("_populationView").gameObject.activeSelf);
                Press(cityHall, "_upgradeAvailableView/_upgradeUnavailableButton");
                Press(Shown<CityHallUpgradeInfoView>(), "CloseButton");
                Assert.Null(Shown<CityHallUpgradeInfoView>());

                // The city hall button pressed while the dialog is open opens another; both closed, it opens again.
                Press(Shown<HUDView>(), "CityHallButton");
                foreach (CityHallView open in ViewManagerRegistry.MainViewManager.GetComponentsInChildren<CityHallView>())
                {
                    Press(open, "CloseButton");
                }
                Assert.Null(Shown<CityHallView>());
                Press(Shown<HUDView>(), "CityHallButton");
                Press(Shown<CityHallView>(), "_upgradeAvailableView/_upgradeUnavailableButton");
                Assert.NotNull(Shown<CityHallUpgradeInfoView>());
            });
        }

        [Fact]
        public void TheCityHallUpgradeIsBoughtFromTheHUDsButtonSpedUpAndCompleted()
        {
            PlayerStart.Run(player =>
            {
                HUDView hud = Shown<HUDView>();
                Press(hud, "CityHallButton");
                CityHallView cityHall = Shown<CityHallView>();
                // The next level's items: the statue it grants, one (no quantity shown), and the station's track it unlocks.
                var items = cityHall.UnlockedItemsView.GetComponentsInChildren<CityHallUnlockedItemView>();
                Assert.Equal(new[] { ("Festival Statue", false), ("Train Track", false) },
                    items.Select(item => (Text(item, "_nameText"), item.transform.Find("_quantityText").gameObject.activeInHierarchy)));
                Press(cityHall, "_upgradeAvailableView/_buyUpgradeButton");
                Assert.Equal(1000, Sent<CityHallUpgradeStartChangeEventMessage>(player).coinCost);

                Press(hud, "CityHallButton");
                Press(Shown<CityHallView>(), "_upgradeInProgressView/SpeedupButton");
                Sent<CityHallUpgradeSpeedUpChangeEventMessage>(player);

                // The finished upgrade's bubble tapped: the camera flies to the city hall, the level reached is shown.
                Tap(Cell(kCityHallCell).GetComponentInChildren<CTATapResponder>().gameObject);
                Sent<CityHallUpgradeCompleteChangeEventMessage>(player);
                Press(Shown<CityHallLevelUpView>(), "CloseButton");
                Assert.Equal(2, AppUserInfo.Instance.CityHallLevel);

                // At the top level the dialog shows no requirement or upgrade text.
                Press(hud, "CityHallButton");
                Assert.DoesNotContain(Shown<CityHallView>().GetComponentsInChildren<FontController>(true), text => text.gameObject.activeInHierarchy
                    && (text.name.Contains("Requirement") || text.name.StartsWith("_upgrade")));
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
