/*
 * Builds a small town from the messages the server sends and checks that orders, City Hall,
 * repairs, timed order sets and trade refuse actions the player cannot afford or is not yet
 * allowed to take. Each refused action must leave storage, coins and gems unchanged and queue no
 * change event. The private builders make the server's messages. LoadTown loads the models every
 * town needs, adds the ones a test gives, and opens the board. Each specific loader then returns
 * the behaviour or manager under test. Tests reload the town for each case, and the xUnit
 * collection stops them from running in parallel, because the game state they load is shared.
 */
using System.Collections.Generic;
using System.Linq;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using Belsavel.Crafting;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.Game.Items;
using Belsavel.Game.TimedOrderset;
using Belsavel.Game.Trade;
using Belsavel.Game.Trade.ChangeEvents;
using Belsavel.GlobalCraftQueue;
using Belsavel.Items;
using Belsavel.OrderBoard;
using Belsavel.UI;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// Orders and businesses, City Hall, repairs, timed order sets and trade (jobs 30 to 47), played
    /// on a town the server sends: a road from the train station's tile at the board's corner, the
    /// buildings beside it.
    /// </summary>
    [Collection("Unity engine")]
    public class JobsOrdersTests
    {
        /// <summary>
        /// Item ids for the server's item list. Several feature tests share one town layout, so
        /// each id must differ from the road's and from each other's.
        /// </summary>
        const int kBakery = 100;
        internal const int kBread = 200;
        internal const int kFlour = 201;
        const int kPermit = 300;
        const int kRoad = 400;
        const int kCityHall = 500;
        const int kRuin = 600;
        const int kMonument = 601;
        const int kWood = 700;
        /// <summary>
        /// Cell ids of the board's cells. The loaders find their cell again through
        /// GetCellWithCellId, so each kind of building uses its own id.
        /// </summary>
        const ulong kBakeryCell = 1;
        const ulong kRoadCell = 2;
        const ulong kCityHallCell = 3;
        const ulong kRepairCell = 4;

        #region The server's data

        /// <summary>
        /// The loaders pass a behaviour's full type name in behaviours and later fetch that
        /// component from the loaded cell. An item given no names gets an empty behaviour list.
        /// </summary>
        static AppItemMessage Item(int itemId, AppItem.ItemCategory category, int subCategory, params string[] behaviours)
        {
            AppItemMessage item = GameBoard.Item(itemId, category, 1, 1, subCategory: subCategory);
            item.cellboardItem.behaviours = behaviours;
            return item;
        }

        /// <summary>
        /// Craft goods of subcategory 1, the category Constants makes sellable at the trading post.
        /// The selling price of 10 sets the listing range: 3 breads × 10 × 0.5 = 15 up to 3 × 10 ×
        /// 2 = 60 coins.
        /// </summary>
        static AppItemMessage Goods(int itemId, int favorCost)
        {
            AppItemMessage goods = Item(itemId, AppItem.ItemCategory.Craft, 1);
            goods.cellboardItem.favorCost = favorCost;
            goods.cellboardItem.sellingPrice = 10;
            return goods;
        }

        /// <summary>
        /// The road item always comes first, so the road cell Board puts at (0, 0) has an item in
        /// every town.
        /// </summary>
        static AppItemListMessage Items(AppItemMessage[] items)
        {
            var list = new AppItemListMessage();
            list.values = new[] { Item(kRoad, AppItem.ItemCategory.Road, 0) }.Concat(items).ToArray();
            return list;
        }

        /// <summary>
        /// The board: the road on the train station's tile (0, 0), the cells beside it, and the
        /// goods in storage.
        /// </summary>
        static BoardMessage Board(IEnumerable<(int ItemId, int Count)> stored, AppCellMessage[] cells)
        {
            // A 10 × 10 board whose only fixed cell is the road at (0, 0). The caller's cells are
            // added after it.
            BoardMessage board = GameBoard.Board(10, 10, GameBoard.Cell(kRoadCell, kRoad, 0, 0));
            board.cells.AddRange(cells);
            board.userItems = new UserItemDictionaryMessage();
            // Each stored item becomes one entry keyed by item id. If an id is given twice, the
            // later count replaces the earlier one.
            foreach (var item in stored)
            {
                board.userItems.data[item.ItemId] = new UserItemMessage(item.ItemId, item.Count);
            }
            return board;
        }

        /// <summary>
        /// Constants shared by all the loaders. Each feature reads only its own group of values, so
        /// one message can serve every test in the file.
        /// </summary>
        internal static AppConstantsMessage Constants()
        {
            var constants = new AppConstantsMessage();
            constants.sharedConstants = new Belsavel.Core.AppConstants.SharedConstantsMessage();
            constants.sharedConstants.deviceTier = AssetQuality.LOW;
            constants.trainStationDataPerBoard = new TrainStationDataDictionaryMessage();
            // Train station data for board 1, with all positions and sizes at zero. The station's
            // road tile is the road cell that Board puts at (0, 0).
            constants.trainStationDataPerBoard.data[1] = new TrainStationDataMessage { roadPosition = new Vector3Message(), colliderCenter = new Vector3Message(), colliderSize = new Vector3Message() };
            // Two orders give the first mastery star, five the second; every business starts at
            // difficulty 0.
            constants.orderAmountForMasteryStarSchedule = new IntToIntDictionaryMessage();
            constants.orderAmountForMasteryStarSchedule.data[1] = 2;
            constants.orderAmountForMasteryStarSchedule.data[2] = 5;
            constants.orderDifficultyStarsSchedule = new OrderDifficultyStarsScheduleMessage();
            // Difficulty 0 covers mastery stars from 0 up to, but not including, 3.
            constants.orderDifficultyStarsSchedule.data[0] = new MasteryStarsRangeMessage { masteryStarsMinInclusive = 0, masteryStarsMaxExclusive = 3 };
            constants.orderDifficultySpreadSchedule = new OrderDifficultySpreadScheduleMessage();
            constants.orderSubmitRefreshTimePerCityHallLevelSchedule = new IntToIntDictionaryMessage();
            // A submitted order is refreshed after 60 s at City Hall level 0, and a discarded one
            // after 300 s.
            constants.orderSubmitRefreshTimePerCityHallLevelSchedule.data[0] = 60;
            constants.orderDiscardRefreshTime = 300;
            constants.orderBoardSpeedupFavorCost = 16;
            // City Hall revenue: 100 coins a day, full after an hour, in drops of 10.
            constants.dailyRevenueBase = 100;
            constants.maxRevenueAccumulationTime = 3600;
            constants.minRevenueAccumulationTime = 60;
            constants.targetRevenueCoinsPerDoober = 10;
            // A timed order set runs an hour; a fresh one costs 10 gems, skipping the 512 s
            // cooldown 16.
            constants.timedOrderSetTimeout = 3600;
            constants.timedOrderSetRefreshCost = 10;
            constants.timedOrderSetCooldownFavorCost = 16;
            // Trade: crafted goods of the bread's kind sell for half to twice their price; an
            // advert is free once an hour, else 3 gems; the third sale slot costs 5 gems and is the
            // last. A shop is fresh for 10 minutes, the trading post for an hour; neither is asked
            // for again within a minute.
            constants.tradingPostSellableItemCategoryKeys.Add(new AppCategoryId((int)AppItem.ItemCategory.Craft, 1).Key);
            constants.minListingPriceMultiplier = 0.5f;
            constants.maxListingPriceMultiplier = 2f;
            constants.sideShopFreeAdvertisingDuration = 3600;
            constants.sideShopAdvertisingFavorCost = 3;
            constants.userSideShopSlotCostSchedule = new IntToIntDictionaryMessage();
            // The side shop starts with two slots, so slot 3 is the next one to unlock. With 4
            // gems, TradePurchasesAreRefusedWithoutTheirPrice is one short of its 5-gem cost.
            constants.userSideShopSlotCostSchedule.data[3] = 5;
            constants.userSideShopSlotCostSchedule.data[4] = 0;
            constants.sideShopFreshnessDuration = 600;
            constants.sideShopPollBackOffTime = 60;
            constants.tradingPostExpirationTime = 3600;
            constants.tradingPostFreshnessDuration = 600;
            constants.tradingPostPollBackOffTime = 60;
            return constants;
        }

        /// <summary>
        /// An active order asking for quantity of the required item, with one permit as its reward.
        /// The cooldown is stored as an int, so the long argument is narrowed.
        /// </summary>
        internal static AppOrderMessage Order(string hash, int required, int quantity, long cooldown = 0)
        {
            var order = new AppOrderMessage(new OrderMessage(hash, new[] { new ItemQuantityMessage(required, quantity) }), 1, 0, false,
                                            new List<ItemQuantityMessage> { new ItemQuantityMessage(kPermit, 1) });
            // The order was assigned 256 s ago. With a cooldown of 512, half of the cooldown is
            // left, and the speed-up test passes assignedTime + 256, which is now.
            order.baseOrder.assignedTime = TimeUtils.Now - 256;
            order.baseOrder.cooldownDurationSeconds = (int)cooldown;
            return order;
        }

        /// <summary>
        /// The town as the server sends it, in the game scene: the board with the road and the
        /// cells, the items with the road's, the goods in storage, and the models every town has.
        /// </summary>
        static void LoadTown(AppUserInfoMessage user, AppConstantsMessage constants, AppItemMessage[] items, (int ItemId, int Count)[] stored,
                             AppCellMessage[] cells, params (string Key, ProtobufMessage Model)[] models)
        {
            // These are the models every town loads. The caller's models are added after these, so
            // GameData.Load receives them in this order.
            var town = new List<(string Key, ProtobufMessage Model)>
            {
                ("UserInfo", user), ("AppConstants", constants), ("CtaInfo", new CTAInfoMessage()), ("Items", Items(items)),
                ("Board", Board(stored, cells)), ("ItemSummaries", new ItemSummariesMessage()),
                ("Crafts", new CraftDictionaryMessage()), ("GlobalCraftQueues", new GlobalCraftQueueDictionaryMessage()),
                ("UserGlobalCraftQueues", new UserGlobalCraftQueueDictionaryMessage()), ("ItemLoot", new AppItemLootDictionaryMessage()),
            };
            town.AddRange(models);
            GameData.Load(town.ToArray());
            // The board is opened only after every model has been loaded, so cells and storage are
            // built from the data above.
            GameBoard.Open();
        }

        /// <summary>
        /// The town with its bakery, which holds the active order; the order buffer keeps two
        /// orders for the bakery's industry unless the test gives others.
        /// </summary>
        internal static BusinessCellBehaviour LoadBakery(AppOrderMessage activeOrder, int storedBread, int favor = 0, AppOrderMessage[] buffer = null,
                                                         params (string Key, ProtobufMessage Model)[] models)
        {
            AppUserInfoMessage user = GameData.User(1, 5);
            user._baseUserInfoMessage.favorAmount = favor;
            // The bakery stands at (1, 0), beside the road at (0, 0).
            AppCellMessage bakery = GameBoard.Cell(kBakeryCell, kBakery, 1, 0);
            // The cell names its active order by hash. The same hash keys the order under board 1
            // in ActiveOrdersPerBoard, which links the two.
            bakery.activeOrderHash = activeOrder.baseOrder.hash;
            var activeOrders = new UserActiveOrdersPerBoardDictionaryMessage();
            activeOrders.data[1] = new ActiveOrdersDictionaryMessage();
            activeOrders.data[1].data[activeOrder.baseOrder.hash] = activeOrder;
            var bufferedOrders = new UserBufferedOrdersMessage();
            // With no buffer given, there is one flour order and one bread order, each asking for
            // a single item.
            bufferedOrders._bufferedOrders.AddRange(buffer ?? new[] { Order("order-flour", kFlour, 1), Order("order-bread", kBread, 1) });
            // A replacement asking for other goods than the orders on the board scores higher.
            var orderVariables = new AppOrderManagerVariablesMessage();
            orderVariables.orderBoardOrderAssignmentPointsForDifferentItems = 1;

            LoadTown(user, Constants(),
                     new[] { Item(kBakery, AppItem.ItemCategory.Business, 1, typeof(BusinessCellBehaviour).FullName),
                             Goods(kBread, 3), Goods(kFlour, 2), Item(kPermit, AppItem.ItemCategory.Permit, 1) },
                     new[] { (kBread, storedBread) }, new[] { bakery },
                     new[] { ("ActiveOrdersPerBoard", (ProtobufMessage)activeOrders), ("BufferedOrders", bufferedOrders),
                             ("AppOrdersSeenCounts", new AppOrdersSeenCountsMessage()), ("OrderManagerVariables", orderVariables) }.Concat(models).ToArray());
            // This works only because the bakery item lists BusinessCellBehaviour among its
            // behaviours above.
            return Belsavel.CellBoard.Cell.GetCellWithCellId(kBakeryCell).GetComponent<BusinessCellBehaviour>();
        }

        /// <summary>
        /// The City Hall's animator states as its controller asset holds them: each state has its
        /// behaviour, and a state's flag leads from the idle state to it and back.
        /// </summary>
        static RuntimeAnimatorController CityHallStateMachine()
        {
            // A controller built in code in place of the asset. Idle holds the idle behaviour, and
            // every other state is entered from Idle.
            var controller = new RuntimeAnimatorController();
            controller.AddPath("Base Layer.Idle", ScriptableObject.CreateInstance<CityHallIdleStateMachineBehaviour>());
            var states = new (string Name, StateMachineBehaviour Behaviour)[]
            {
                ("ReadyToCollect", ScriptableObject.CreateInstance<CityHallReadyToCollectStateMachineBehaviour>()),
                ("UpgradeReady", ScriptableObject.CreateInstance<CityHallUpgradeReadyStateMachineBehaviour>()),
                ("UpgradeComplete", ScriptableObject.CreateInstance<CityHallUpgradeCompleteStateMachineBehaviour>()),
            };
            foreach (var state in states)
            {
                // Each state gets a bool parameter of its own name, which drives the transitions
                // to and from it.
                controller.AddParameter(state.Name, AnimatorControllerParameterType.Bool);
                controller.AddPath("Base Layer." + state.Name, state.Behaviour);
                // Setting the state's flag leads from Idle into the state. The transition back to
                // Idle is keyed on the same flag.
                controller.AddTransition("Base Layer.Idle", "Base Layer." + state.Name, state.Name);
                controller.AddTransition("Base Layer." + state.Name, "Base Layer.Idle", state.Name, 0f);
            }
            return controller;
        }

        /// <summary>
        /// The town with its City Hall at level 1; level 2 costs 500 coins and takes 512 s to build.
        /// </summary>
        static CityHallCellBehaviour LoadCityHall(UserGlobalCityHallInfoMessage cityHall, int coins, int favor)
        {
            // The controller is registered by name before the town loads, so the City Hall can
            // look it up while the board opens.
            EngineResources.Register("CityHallStateMachine", CityHallStateMachine);
            AppUserInfoMessage user = GameData.User(1, 1);
            user._baseUserInfoMessage.cash = coins;
            user._baseUserInfoMessage.favorAmount = favor;
            // The level is set to 1 whatever the caller's message held, so the level 2 costs below
            // are the next upgrade.
            cityHall.cityHallLevelId = 1;
            user.userGlobalCityHallInfo = cityHall;
            var levels = new CityHallLevelDictionaryMessage();
            levels.data[1] = new CityHallLevelMessage { id = 1 };
            // Level 2 costs 500 coins. A player with 499 is one coin short, which is the case the
            // City Hall test checks.
            levels.data[2] = new CityHallLevelMessage { id = 2, upgradeCoinCost = 500, buildMaturity = 512, buildSpeedUpCost = 16 };

            LoadTown(user, Constants(), new[] { Item(kCityHall, AppItem.ItemCategory.CityHall, 1, typeof(CityHallCellBehaviour).FullName) },
                     new (int, int)[0], new[] { GameBoard.Cell(kCityHallCell, kCityHall, 1, 0) }, ("CityHallLevelList", levels));
            // The City Hall's animator takes its state.
            EngineLoop.RunFrames(2, 0f);
            return CityHallCellBehaviour.GetDefaultCellBehaviour();
        }

        /// <summary>
        /// A town with a ruin to repair: the monument it becomes takes 2 wood and 300 coins.
        /// </summary>
        static POICellBehaviour LoadRuin(int storedWood, int coins, int favor = 0)
        {
            // A repair needs the ruin's cell, the monument's parts and its coin cost. The test
            // varies stored wood and coins.
            AppUserInfoMessage user = GameData.User(1, 5);
            user._baseUserInfoMessage.cash = coins;
            user._baseUserInfoMessage.favorAmount = favor;
            AppItemMessage monument = Item(kMonument, AppItem.ItemCategory.Civic, AppItem.ITEM_SUBCATEGORY_POI);
            // The monument requires the ruin. Repairing turns the ruin's cell into the monument
            // and spends 300 coins and 2 wood.
            monument.cellboardItem.requirementItemId = kRuin;
            monument.cellboardItem.cost = 300;
            monument.cellboardItem.parts = new[] { new ItemPartMessage { partId = kWood, quantity = 2 } };
            LoadTown(user, Constants(),
                     new[] { Item(kRuin, AppItem.ItemCategory.Civic, AppItem.ITEM_SUBCATEGORY_POI, typeof(POICellBehaviour).FullName), monument, Goods(kWood, 5) },
                     new[] { (kWood, storedWood) }, new[] { GameBoard.Cell(kRepairCell, kRuin, 1, 0) });
            return Belsavel.CellBoard.Cell.GetCellWithCellId(kRepairCell).GetComponent<POICellBehaviour>();
        }

        /// <summary>
        /// The change event of that type the game queued, as it goes to the server.
        /// </summary>
        static AppTimedOrderMessage TimedOrder(int itemId, int count, int coins)
        {
            // One order with a single item requirement and a coin reward.
            var order = new AppTimedOrderMessage { coinReward = coins };
            order.itemRequirementComponentMessage = new Belsavel.EntityComponentSystem.ItemRequirementComponentMessage();
            order.itemRequirementComponentMessage.requirements.Add(new ItemRequirementMessage { itemId = itemId, requiredCount = count });
            return order;
        }

        /// <summary>
        /// The timed order set as the server sends it: its orders and its timer.
        /// </summary>
        static AppTimedOrderSetMessage TimedOrderSet(long cooldown, params AppTimedOrderMessage[] orders)
        {
            var orderSet = new AppTimedOrderSetMessage();
            orderSet.orders.AddRange(orders);
            // The timer started 512 s before the cooldown ends and times out an hour after that.
            // With a cooldown of Now + 256, the set began 256 s ago and 256 s of cooldown remain.
            orderSet.AppTimerComponentMessage = new AppTimerComponentMessage { startTime = cooldown - 512, cooldown = cooldown, timeout = cooldown + 3600, started = true };
            // Rewards come from the loot entry "boardwalk", which no loot table in this town
            // defines.
            orderSet.rewardComponentMessage = new Belsavel.EntityComponentSystem.RewardComponentMessage { lootEntryKey = "boardwalk" };
            return orderSet;
        }

        /// <summary>
        /// A town with bread and flour in storage and a timed order set, which the timed order set
        /// manager takes up as AppInit starts it.
        /// </summary>
        static AppTimedOrderSetManager LoadTimedOrders(AppTimedOrderSetMessage orderSet, int favor = 0)
        {
            AppUserInfoMessage user = GameData.User(1, 5);
            user._baseUserInfoMessage.favorAmount = favor;
            LoadTown(user, Constants(), new[] { Goods(kBread, 3), Goods(kFlour, 2) }, new[] { (kBread, 3), (kFlour, 1) }, new AppCellMessage[0],
                     ("TimedOrderList", orderSet));
            // The test starts no AppInit, so the manager is initialized here to take up the loaded
            // TimedOrderList.
            AppTimedOrderSetManager.Instance.InitializeSingleton();
            return AppTimedOrderSetManager.Instance;
        }

        static SaleItemMessage Sale(int slotIndex, int itemId, int quantity, int price, int flag)
        {
            // The sale was listed 120 s ago and was scheduled to be sold 60 s ago.
            var sale = new SaleItemMessage("me", itemId, quantity, price, slotIndex, TimeUtils.Now - 120);
            sale.scheduledSoldTime = TimeUtils.Now - 60;
            sale.flag = flag;
            return sale;
        }

        /// <summary>
        /// A town with bread in storage, the player's side shop with two slots and the sales given,
        /// and the trading post the server last sent.
        /// </summary>
        static TradingViewController LoadTrade(SaleItemMessage[] sales, TradingPostMessage tradingPost, int coins = 0, int favor = 0)
        {
            AppUserInfoMessage user = GameData.User(1, 5);
            user._baseUserInfoMessage.cash = coins;
            user._baseUserInfoMessage.favorAmount = favor;
            // The player's shop has two slots, so slots 0 and 1 can hold sales.
            var sideShop = new SideShopMessage { profileId = "me", digest = "shop-digest", slotQuantity = 2 };
            sideShop.saleItems.AddRange(sales);
            LoadTown(user, Constants(), new[] { Goods(kBread, 3), Goods(kFlour, 2) }, new[] { (kBread, 5) }, new AppCellMessage[0],
                     ("UserSideShop", sideShop), ("TradingPost", tradingPost), ("UserStats", new Belsavel.UserStat.SharedUserStatDictionaryMessage()));
            // The trade tests call TradingManager's static methods. They only need the controller
            // to have been constructed.
            return new TradingViewController();
        }

        static T Queued<T>()
        {
            // Reads every queued change event back through GameServer.Read and keeps those of type
            // T. Single throws unless exactly one was queued.
            return GameData.ChangeEvents.ChangeEvents.GetSelfDescribedMessageList().Select(GameServer.Read).OfType<T>().Single();
        }

        /// <summary>
        /// Gems and coins are read from the live AppUserInfo, so they show what the game spent
        /// after loading.
        /// </summary>
        static int Favor
        {
            get { return AppUserInfo.Instance.UserInfo.favorAmount; }
        }

        static int Coins
        {
            get { return AppUserInfo.Instance.UserInfo.cash; }
        }

        #endregion

        #region Orders and businesses

        [Fact]
        public void AnOrderIsNotFilledWhileItsGoodsAreShortOrItsCooldownRuns()
        {
            // The order asks for 4 bread and only 3 are stored, so both the check and the delivery
            // fail.
            BusinessCellBehaviour shortOfBread = LoadBakery(Order("order-1", kBread, 4), storedBread: 3);
            Assert.False(shortOfBread.CanDeliverOrder());
            Assert.False(shortOfBread.DeliverOrder());
            Assert.Equal(3, BoardStorageManager.Instance.GetNumberInStorage(kBread));
            Assert.Empty(GameData.ChangeEvents.ChangeEvents);

            // A fresh load with enough bread (3 against 2) but with 256 s of the 512 s cooldown
            // left, so only the cooldown refuses the delivery.
            BusinessCellBehaviour coolingDown = LoadBakery(Order("order-1", kBread, 2, cooldown: 512), storedBread: 3);
            Assert.False(coolingDown.DeliverOrder());
            Assert.Equal(3, BoardStorageManager.Instance.GetNumberInStorage(kBread));
            Assert.Empty(GameData.ChangeEvents.ChangeEvents);
        }

        [Fact]
        public void OrderPurchasesWithGemsAreRefusedWhenTheGemsAreShort()
        {
            // Delivering now would cost 3 gems, the speed-up 8.
            BusinessCellBehaviour bakery = LoadBakery(Order("order-1", kBread, 2, cooldown: 512), storedBread: 1, favor: 2);
            // The cooldown is cleared so that gems alone decide the partial delivery. The player
            // has 2 gems, and the delivery costs 3.
            bakery.ActiveOrder.BaseOrder.cooldownDurationSeconds = 0;
            Assert.False(bakery.DeliverPartialOrder());
            // The cooldown is put back so the speed-up has time to skip. The speed-up is asked for
            // at the assignment time plus 256 s, which is now.
            bakery.ActiveOrder.BaseOrder.cooldownDurationSeconds = 512;
            Assert.False(bakery.SpeedUpOrder(bakery.ActiveOrder.BaseOrder.assignedTime + 256));

            Assert.Equal(2, Favor);
            Assert.Equal(1, BoardStorageManager.Instance.GetNumberInStorage(kBread));
            Assert.Empty(GameData.ChangeEvents.ChangeEvents);
        }

        #endregion

        #region City Hall

        [Fact]
        public void TheCityHallPaysNoRevenueBeforeItsMinimumTimeAndStartsNoUpgradeWithoutItsCoins()
        {
            // Revenue was last collected 30 s ago, under the 60 s minimum, so nothing is paid. The
            // player's 499 coins fall one short of the 500-coin upgrade.
            var cityHallInfo = new UserGlobalCityHallInfoMessage { lastRevenueCollectionTime = TimeUtils.Now - 30 };
            CityHallCellBehaviour cityHall = LoadCityHall(cityHallInfo, coins: 499, favor: 0);

            cityHall.CollectRevenue(TimeUtils.Now);
            cityHall.BeginUpgrade();

            Assert.Equal(499, Coins);
            Assert.False(cityHall.UpgradeInProgress);
            Assert.Empty(GameData.ChangeEvents.ChangeEvents);
        }

        #endregion

        #region Repairs

        [Fact]
        public void ALandmarkIsNotRepairedWhileItsPartsAreMissing()
        {
            // One wood of the two needed. The 300 coins exactly meet the cost, so the missing part
            // alone stops the repair.
            POICellBehaviour ruin = LoadRuin(storedWood: 1, coins: 300);

            ruin.BeginUpgrade();

            Assert.Equal(kRuin, Belsavel.CellBoard.Cell.GetCellWithCellId(kRepairCell).ItemId);
            // The ruin keeps its item, and wood and coins stay at 1 and 300.
            Assert.Equal((1, 300), (BoardStorageManager.Instance.GetNumberInStorage(kWood), Coins));
            Assert.Empty(GameData.ChangeEvents.ChangeEvents);
        }

        #endregion

        #region Timed order sets

        [Fact]
        public void TimedOrdersAreNotFilledDuringTheCooldown()
        {
            // The cooldown ends 256 s from now. The 3 stored breads cover the 2 required, so only
            // the cooldown refuses the order.
            AppTimedOrderSetManager timedOrders = LoadTimedOrders(TimedOrderSet(TimeUtils.Now + 256, TimedOrder(kBread, 2, 30)));

            Assert.False(timedOrders.CompleteOrder(timedOrders.GetCurrentOrders()[0].Key));

            Assert.Equal(3, BoardStorageManager.Instance.GetNumberInStorage(kBread));
            Assert.Empty(GameData.ChangeEvents.ChangeEvents);
        }

        #endregion

        #region Trade

        [Fact]
        public void AListingIsRefusedForAnOccupiedSlotAPriceOutOfRangeGoodsNotForSaleOrTooFewGoods()
        {
            // Slot 0 already holds a 2-bread sale, and 5 breads are in storage.
            LoadTrade(new[] { Sale(0, kBread, 2, 35, 0) }, new TradingPostMessage());

            // Three breads sell for 15 to 60 coins.
            Assert.False(TradingManager.AddSaleItem(kBread, 3, 40, 0, TimeUtils.Now));
            Assert.False(TradingManager.AddSaleItem(kBread, 3, 14, 1, TimeUtils.Now));
            Assert.False(TradingManager.AddSaleItem(kBread, 3, 61, 1, TimeUtils.Now));
            Assert.False(TradingManager.AddSaleItem(kRoad, 1, 10, 1, TimeUtils.Now));
            Assert.False(TradingManager.AddSaleItem(kBread, 6, 60, 1, TimeUtils.Now));

            Assert.Equal(5, BoardStorageManager.Instance.GetNumberInStorage(kBread));
            Assert.Empty(GameData.ChangeEvents.ChangeEvents);
        }

        [Fact]
        public void TradePurchasesAreRefusedWithoutTheirPrice()
        {
            // A friend's 4 flour for 30 coins. The player's 29 coins are one short, and the 4 gems
            // are one short of slot 3's cost of 5.
            var tradingPost = new TradingPostMessage { creationTime = TimeUtils.Now };
            tradingPost.saleItems.Add(new TradingPostSaleItemMessage(new SaleItemMessage("friend", kFlour, 4, 30, 2, TimeUtils.Now - 60), 0));
            LoadTrade(new SaleItemMessage[0], tradingPost, coins: 29, favor: 4);

            Assert.False(TradingManager.BuySaleItem(0, 0));
            Assert.False(TradingManager.UnlockNextSideShopSlot());

            Assert.Equal((29, 4), (Coins, Favor));
            Assert.Equal(0, BoardStorageManager.Instance.GetNumberInStorage(kFlour));
            Assert.Empty(GameData.ChangeEvents.ChangeEvents);
        }

        #endregion
    }
}
