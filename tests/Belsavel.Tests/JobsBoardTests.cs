/*
 * Tests for board jobs in the Unity game scene. Each test loads a fixed game data set through
 * LoadCity: an item catalogue, app constants, a user with 500 coins and 20 gems, a house shop and
 * a board. It then drives the shop, storage, decorations, wall decorations, roads or expansions,
 * and checks coins, storage counts and the change events queued for the server. The helpers read
 * the game's shared singletons, so a city must be loaded before Coins, Gems, TapInShop, Buy or
 * SentChangeEvents are used.
 */
using System.Linq;
using Belsavel.CellBoard;
using Belsavel.CellBoard.ChangeEvents;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.AppConstants;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Currency;
using Belsavel.DecorationNodes;
using Belsavel.Expansion;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.Game.Items;
using Belsavel.GameModes;
using Belsavel.Items;
using Belsavel.Quests;
using Belsavel.UI;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// xUnit runs tests of one collection one at a time, which these tests need because they share
    /// the engine scene and the game singletons.
    /// </summary>
    [Collection("Unity engine")]
    public class JobsBoardTests
    {
        const int kHouse = 401;
        const int kStall = 301;
        const int kStallPermit = 2305;
        const int kAllPurposePermit = 2301;
        const int kRoad = 1101;
        const int kHouseContainer = 601;
        const int kBrick = 2001;
        const int kLamp = 1401;
        const int kLighthouse = 202;
        const int kBeachQuest = 90;
        const int kBeach = 5;
        /// <summary>
        /// The starting purse the coin assertions count from: after two houses at 100 each, 500 -
        /// 200 = 300 is left.
        /// </summary>
        const int kStartingCash = 500;
        const int kStartingGems = 20;
        /// <summary>
        /// Passed as the second argument of the second house shop category that LoadCity builds,
        /// the one the summary describes as the houses kept in storage.
        /// </summary>
        const int kBuildingStorage = 3;

        /// <summary>
        /// The item catalogue every test loads. Sizes and prices here are the numbers the tests
        /// assert on.
        /// </summary>
        static AppItemListMessage Items()
        {
            AppItemMessage house = GameBoard.Item(kHouse, AppItem.ItemCategory.House, 2, 2);
            house.cellboardItem.flags = 8; // storable
            house.cellboardItem.sellingPrice = 40;
            house.cellboardItem.buildMaturity = 60;
            house.cellboardItem.buildFertilizeCost = 10;
            // An apartment block holding up to 3 houses, 2 of its slots open from the start.
            AppItemMessage container = GameBoard.Item(kHouseContainer, AppItem.ItemCategory.Container, 2, 2, subCategory: AppItem.ITEM_SUBCATEGORY_CONTAINER_HOUSES);
            // The behaviour is attached by its full type name, so LoadCityWithAnApartmentBlock can
            // fetch it with GetComponent.
            container.cellboardItem.behaviours = new[] { typeof(HousingContainerCellBehaviour).FullName };
            // With 3 slots and 2 open, one slot is left to unlock at the brick cost set in
            // Constants.
            container.totalContainerSlots = 3;
            container.initialUnlockedContainerSlots = 2;
            AppItemMessage brick = GameBoard.Item(kBrick, AppItem.ItemCategory.Part, 1, 1);
            brick.cellboardItem.favorCost = 3;
            AppItemMessage lamp = GameBoard.Item(kLamp, AppItem.ItemCategory.Deco, 1, 1);
            lamp.cellboardItem.flags = 8; // storable
            // The 5 coins that Job13 expects after selling one lamp.
            lamp.cellboardItem.sellingPrice = 5;
            return GameBoard.Items(house, container, brick, lamp,
                                   GameBoard.Item(kLighthouse, AppItem.ItemCategory.Civic, 2, 2, subCategory: AppItem.ITEM_SUBCATEGORY_POI),
                                   GameBoard.Item(kRoad, AppItem.ItemCategory.Road, 1, 1, 10),
                                   GameBoard.Item(kStall, AppItem.ItemCategory.Business, 1, 1, subCategory: 5),
                                   GameBoard.Item(kStallPermit, AppItem.ItemCategory.Permit, 1, 1, subCategory: 5),
                                   GameBoard.Item(kAllPurposePermit, AppItem.ItemCategory.Permit, 1, 1, subCategory: 1));
        }

        /// <summary>
        /// Houses cost 100 coins.
        /// </summary>
        static AppConstantsMessage Constants()
        {
            // A house's 100 coin price comes from houseBasePrice, not from the house item.
            var constants = new AppConstantsMessage();
            constants.sharedConstants = new SharedConstantsMessage();
            constants.sharedConstants.deviceTier = AssetQuality.HIGH;
            constants.houseBasePrice = 100;
            // Roads join the network at the train station's road, on tile (0, 5).
            constants.roadItemId = kRoad;
            var station = new TrainStationDataMessage();
            // z = 5 matches the road cell that the helpers place at (0, 5), so the houses and
            // blocks beside it are joined to the network.
            station.roadPosition = new Vector3Message { x = 0f, y = 0f, z = 5f };
            station.colliderCenter = new Vector3Message();
            station.colliderSize = new Vector3Message();
            constants.trainStationDataPerBoard = new TrainStationDataDictionaryMessage();
            // The station is registered under key 1 of the per-board dictionary.
            constants.trainStationDataPerBoard.data[1] = station;
            // Every further slot of an apartment block takes 2 bricks.
            var slotParts = new ContainerPartsListMessage();
            slotParts.itemsList.Add(new ItemQuantityMessage(kBrick, 2));
            constants.slotUnlockScheduleForContainers = new ContainerPartsScheduleMessage();
            // The schedule holds a single entry, at key 0.
            constants.slotUnlockScheduleForContainers.data[0] = slotParts;
            return constants;
        }

        /// <summary>
        /// The city of a player with 500 coins and 20 gems: a 10 by 10 board, the shop (houses, and the
        /// houses kept in storage), and the game scene open.
        /// </summary>
        static void LoadCity(BoardMessage board, params (string Key, ProtobufMessage Model)[] models)
        {
            // The user gets the cash, gems and city hall level that the Coins and Gems assertions
            // start from.
            AppUserInfoMessage user = GameData.User(1, 5);
            user._baseUserInfoMessage.cash = kStartingCash;
            user._baseUserInfoMessage.favorAmount = kStartingGems;
            user.userGlobalCityHallInfo = new UserGlobalCityHallInfoMessage();
            user.userGlobalCityHallInfo.cityHallLevelId = 1;
            // The fixed models come first, and any extra models a caller passes are appended by
            // Concat. This is how quests, expansions and decoration nodes are added for single
            // tests.
            GameData.Load(new (string, ProtobufMessage)[] {
                ("UserInfo", user), ("AppConstants", Constants()), ("ItemLoot", new AppItemLootDictionaryMessage()), ("CtaInfo", new CTAInfoMessage()),
                ("Items", Items()),
                ("BakeryCategorySlotList", GameBoard.Shop(GameBoard.ShopCategory(AppItem.ItemCategory.House, 0, kHouse),
                                                          GameBoard.ShopCategory(AppItem.ItemCategory.House, kBuildingStorage))),
                ("Board", board) }.Concat(models).ToArray());
            // The scene is opened only after all data is loaded, so the board and shop are built
            // from these models.
            GameBoard.Open();
        }

        /// <summary>
        /// Shorthand for a 10 by 10 board holding the given cells. With no arguments the board is
        /// empty.
        /// </summary>
        static void LoadCity(params AppCellMessage[] cells)
        {
            LoadCity(GameBoard.Board(10, 10, cells));
        }

        static int Coins
        {
            // Reads the live balance from the currency manager, so it reflects purchases, sales
            // and SpendCurrency calls made after loading.
            get { return LegacyCurrencyManagerFactory.GetCurrencyManager().CurrencyAmount(CurrencyType.Coins); }
        }

        static int Gems
        {
            get { return LegacyCurrencyManagerFactory.GetCurrencyManager().CurrencyAmount(CurrencyType.Gems); }
        }

        /// <summary>
        /// The queued change events as the next request carries them to the server.
        /// </summary>
        static object[] SentChangeEvents()
        {
            // A fresh request serves only as a carrier for the queued events.
            var request = new ApplyChangesMessage();
            GameData.ChangeEvents.PiggybackChangeEventsOntoRequestMessage(request);
            // A request with no events has a null list, which becomes an empty array so
            // Assert.Empty works. Each event is unwrapped from its self-describing wrapper so
            // tests can check its type with Assert.IsType.
            return (request.RequestMessage.changeEvents ?? new SelfDescribingProtobufMessage[0]).Select(changeEvent => (object)changeEvent.GetContainedMessage()).ToArray();
        }

        /// <summary>
        /// The item tapped in the shop's category: the new cell, not yet on the board.
        /// </summary>
        static AppCell TapInShop(int categoryIndex, int itemId)
        {
            // The category must be set up before the tap, since the tap looks up the item in the
            // current category.
            ShopViewController.Instance.Setup(categoryIndex);
            ShopViewController.Instance.OnItemTapped(itemId);
            // Single throws if there is no new unplaced cell or more than one. A test that taps
            // twice must therefore place or remove the first cell before tapping again.
            return UnityEngine.Object.FindObjectsOfType<AppCell>().Single(cell => !cell.IsPlacedInWorld() && !cell.IsItemRemoved());
        }

        /// <summary>
        /// A new cell of the item, made as the shop's tap makes it, and bought where the board put it
        /// as BuyTapped buys: the item added, then the edit mode left.
        /// </summary>
        static AppCell Buy(int itemId)
        {
            AppCell cell = null;
            // The callback sets cell. If it did not run before CreateCell returned, cell would
            // still be null at the next line.
            BoardCellFactory.Instance.CreateCell(itemId, CellState.EditMode | CellState.Store, created => cell = (AppCell)created);
            // The edit mode is left only when AddItem succeeds. On failure the cell is returned
            // still in edit mode and not on the board.
            if (cell.AddItem())
            {
                GameModeManager.Instance.DisableCurrentGameMode();
            }
            return cell;
        }

        /// <summary>
        /// A house by the station's road whose building ends in the given seconds, waiting for its tap.
        /// </summary>
        static AppCell LoadCityBuildingAHouse(long secondsLeft)
        {
            // Cell 7 at (1, 5) stands beside the road at (0, 5), the tile the station's road
            // joins.
            AppCellMessage house = GameBoard.Cell(7, kHouse, 1, 5);
            // startTime is set secondsLeft ahead of now; for example, 30 gives a house that
            // finishes building half a minute from now.
            house.BaseCell.startTime = TimeUtils.Now + secondsLeft;
            house.needsTap = true;
            LoadCity(GameBoard.Cell(1, kRoad, 0, 5), house);
            // The cell is looked up by the id it was given above.
            return (AppCell)Cell.GetCellWithCellId(7);
        }

        /// <summary>
        /// An apartment block by the station's road holding one house, 2 of its 3 slots open.
        /// </summary>
        static HousingContainerCellBehaviour LoadCityWithAnApartmentBlock(BoardMessage board)
        {
            // Block id 20 at (1, 5) sits beside the road at (0, 5), like the house in
            // LoadCityBuildingAHouse.
            AppCellMessage block = GameBoard.Cell(20, kHouseContainer, 1, 5);
            // This matches the item's initialUnlockedContainerSlots, so the block starts as the
            // catalogue makes it.
            block.unlockedSlotCount = 2;
            block.itemsInSlots = new System.Collections.Generic.List<int> { kHouse };
            // The road and block are added to the caller's board, so any cells the caller already
            // put there, such as the house in the Rules test, are kept.
            board.cells.Add(GameBoard.Cell(1, kRoad, 0, 5));
            board.cells.Add(block);
            LoadCity(board);
            return Cell.GetCellWithCellId(20).GetComponent<HousingContainerCellBehaviour>();
        }

        /// <summary>
        /// The beach east of the land (tiles 10 to 14), unlocked by a quest asking the coins and 3
        /// bricks; it takes a minute to expand, or 10 gems to finish at once.
        /// </summary>
        static AppExpansionSignBehaviour LoadCityWithABeach(BoardMessage board, int coinsAsked = 200)
        {
            var coins = new QuestTaskMessage();
            coins.questId = kBeachQuest;
            // Task index 0 by default: spend coinsAsked coins.
            coins.taskType = QuestTaskType.QuestTaskSpendCoins.GetIntValue();
            coins.value = coinsAsked;
            var bricks = new QuestTaskMessage();
            bricks.questId = kBeachQuest;
            bricks.taskIndex = 1;
            bricks.taskType = QuestTaskType.QuestTaskSpendInventoryItems.GetIntValue();
            bricks.value = 3;
            // The single criterion limits the inventory task to bricks.
            bricks.criteria = new[] { new QuestCriterionMessage() };
            bricks.criteria[0].itemId = kBrick;
            var quest = new QuestMessage();
            quest.questId = kBeachQuest;
            quest.rewardUnlockExpansionId = kBeach;
            // With coinsAsked 0 the coin task is left out, and the quest asks only for the 3
            // bricks, whose taskIndex stays 1.
            quest.tasks = coinsAsked > 0 ? new[] { coins, bricks } : new[] { bricks };
            var quests = new QuestDictionaryMessage();
            quests.data[kBeachQuest] = quest;

            // The last two arguments set the one minute expansion time and the 10 gem finishing
            // cost that the summary gives.
            AppExpansionMessage beach = GameBoard.Expansion(kBeach, 10, 0, 5, 10, maturity: 60, fertilizeCost: 10);
            var lighthouse = new AppExpansionAspirationalItemMessage();
            lighthouse.itemId = kLighthouse;
            lighthouse.serverPositionOffset = new Vector3Message { x = 120f, y = 240f };
            beach._aspirationalRewards.Add(lighthouse);
            LoadCity(board, ("Quests", quests), ("QuestProgress", new SharedQuestProgressMapMessage()),
                     ("Expansions", GameBoard.Expansions(beach)));
            // Single expects exactly one expansion sign in the scene, the beach's.
            return UnityEngine.Object.FindObjectsOfType<AppExpansionSignBehaviour>().Single();
        }

        /// <summary>
        /// The city with a house (cell 7) and two trees (nodes 51 and 52) to decorate it, 51 the tree of the type "tree".
        /// </summary>
        static AppCell LoadCityWithAHouseAndTrees()
        {
            var trees = new DecorationNodeTypeMessage();
            // Only node 51 is an entry of the type "tree", with weight 1. Node 52 exists but
            // belongs to no type.
            trees._decorationNodeTypeEntries.Add(new DecorationNodeTypeEntryMessage { nodeId = 51, weight = 1 });
            var types = new DecorationNodeTypeListMessage();
            types.data["tree"] = trees;
            var nodes = new DecorationNodeListMessage();
            foreach (int nodeId in new[] { 51, 52 })
            {
                var node = new AppDecorationNodeMessage();
                // Both nodes are given prefab names, so the loader can load either one when it is
                // picked.
                node._baseDecorationNodeMessage = new DecorationNodeMessage { nodeId = nodeId, prefabName = "tree_" + nodeId };
                nodes.data[nodeId] = node;
            }
            LoadCity(GameBoard.Board(10, 10, GameBoard.Cell(7, kHouse, 2, 2)), ("DecorationNodes", nodes), ("DecorationNodeTypes", types));
            return (AppCell)Cell.GetCellWithCellId(7);
        }

        [Fact]
        public void Job12_AUserPickedDecorationIsKeptAndShown()
        {
            AppCell house = LoadCityWithAHouseAndTrees();
            // The house's art holds a place for a tree the player may pick.
            var art = new GameObject("house art");
            // The child's name marks a place the player may fill with a tree, at user-defined
            // index 0. The loader looks for it among the art's children.
            new GameObject("decoration_node__type__tree__userdefined__0").transform.SetParent(art.transform, false);
            var decorations = new DecorationNodesLoader(new DecorationNodesLoader.DecorationNodesLoaderConfig(art, house.CellId, AppDecorationNodeDataSource.Instance, house),
                                                        AppDecorationNodeDataSource.Instance.PrefabLoader);
            decorations.GenerateNodes();
            // Two frames give the loader time to load the node prefabs before the count is
            // checked.
            EngineLoop.RunFrames(2, 0.1f);
            Assert.Single(decorations.NodesByNodeType["tree"]);

            // 52 is picked even though it is not an entry of the "tree" type.
            decorations.SetUserDefinedNodeAtIndex(0, 52);
            EngineLoop.RunFrames(2, 0.1f);

            // The house keeps the pick under index 0, and the tree place still holds a single node
            // rather than a second one.
            Assert.Equal(52, house.GetNodeIdForUserDefinedNodeAtIndex(0));
            Assert.Single(decorations.NodesByNodeType["tree"]);
            var picked = Assert.IsType<DecorationNodesSetUserDefinedNodeChangeEventMessage>(SentChangeEvents().Single());
            // The event must carry cell 7, index 0 and node 52. The values are widened to long so
            // the three fields compare as one array.
            Assert.Equal(new[] { 7L, 0L, 52L }, new[] { (long)picked.cellId, picked.nodeIndex, picked.nodeId });
        }

        [Fact]
        public void Job12_APickedDecorationIsShownWhereTheContentRemovesFilledPlaces()
        {
            AppCell house = LoadCityWithAHouseAndTrees();
            // The shared constant under this name is switched on, so the places are handled as the
            // content removes them once filled.
            GameContextModel<ISharedConstants, SharedConstants>.Instance.Data.SharedConstants.destroyDecorationNodeSpecifierAfterNodeLoaded = true;
            // The house's art holds a place for a tree the player may pick and one for the tree 51.
            var art = new GameObject("house art");
            new GameObject("decoration_node__type__tree__userdefined__0").transform.SetParent(art.transform, false);
            // A second place asks for exactly node 51, which the loader files under "EXACT".
            new GameObject("decoration_node__exact__51").transform.SetParent(art.transform, false);
            var decorations = new DecorationNodesLoader(new DecorationNodesLoader.DecorationNodesLoaderConfig(art, house.CellId, AppDecorationNodeDataSource.Instance, house),
                                                        AppDecorationNodeDataSource.Instance.PrefabLoader);
            decorations.GenerateNodes();
            EngineLoop.RunFrames(2, 0.1f);

            decorations.SetUserDefinedNodeAtIndex(0, 52);
            EngineLoop.RunFrames(2, 0.1f);

            // After the pick, each kind of place still holds exactly one node.
            Assert.Single(decorations.NodesByNodeType["tree"]);
            Assert.Single(decorations.NodesByNodeType["EXACT"]);
        }

        [Fact]
        public void Job13_AWallDecorationIsStoredOrSold()
        {
            LoadCity();
            // The walls stand at x = 3 and x = 4, and the lamps take these positions in the events
            // below.
            WallBlock[] wall = { new GameObject("wall 3").AddComponent<WallBlock>(), new GameObject("wall 4").AddComponent<WallBlock>() };
            wall[0].transform.position = new Vector3(3f, 0f, 0f);
            wall[1].transform.position = new Vector3(4f, 0f, 0f);
            var lamps = new WallDecoBlock[2];
            for (int i = 0; i < 2; i++)
            {
                var lamp = new GameObject("lamp");
                // A collider is added to each lamp before its WallDecoBlock.
                lamp.AddComponent<BoxCollider>();
                lamps[i] = lamp.AddComponent<WallDecoBlock>();
                lamps[i].InitWithData(kLamp, new WallDecorationMessage(), null);
                wall[i].AddDecoration(lamps[i]);
            }

            // The first lamp is stored and the second sold, so the events below come in that
            // order.
            Assert.True(lamps[0].StoreEditableItem());
            lamps[1].SellEditableItem();
            // One frame passes so the removed lamps are destroyed; only then do they compare equal
            // to null.
            EngineLoop.RunFrame();

            Assert.Equal(1, BoardStorageManager.Instance.GetNumberInStorage(kLamp));
            Assert.Equal(kStartingCash + 5, Coins);
            Assert.True(lamps.All(lamp => lamp == null));
            object[] sent = SentChangeEvents();
            var stored = Assert.IsType<StoreWallDecoChangeEventMessage>(sent[0]);
            // Here the wall at x = 3 is sent as 360 and the wall at x = 4 as 480.
            Assert.Equal(new[] { 360, 0, kLamp }, new[] { stored.x, stored.z, stored.itemId });
            var sold = Assert.IsType<SellWallDecoChangeEventMessage>(sent[1]);
            Assert.Equal(new[] { 480, 0, kLamp }, new[] { sold.x, sold.z, sold.itemId });
        }

        [Fact]
        public void Job07_ARoadTakenOffTheGameBoardIsNoLongerCounted()
        {
            LoadCity(GameBoard.Cell(1, kRoad, 0, 5));
            AppBoard board = GameContextModel<BoardMessage, AppBoard>.Instance;
            // The count is taken before removal, so the test does not depend on how the board
            // counts its road tiles.
            int roads = board.NumOfRoadTiles;

            board.RemoveCell(1);

            Assert.Null(board.GetCellById(1));
            Assert.Equal(roads - 1, board.NumOfRoadTiles);
        }

        [Fact]
        public void Rules_NeitherAnOverlapNorAnEmptyPurseIsBought()
        {
            LoadCity(GameBoard.Board(10, 10));

            AppCell first = TapInShop(0, kHouse);
            // The first house, 2 by 2, covers the tiles from (1, 1).
            first.transform.position = new Vector3(1f, 0f, 1f);
            Assert.True(first.AddItem());

            // The second house may not stand on the first, but beside it.
            AppCell second = TapInShop(0, kHouse);
            // At (2, 2) the second house would cover tiles of the first, so placement is refused.
            second.transform.position = new Vector3(2f, 0f, 2f);
            Assert.False(second.IsItemPlacementValid());
            Assert.False(second.AddItem());
            // At (3, 1) it touches the first house only at an edge, so placement succeeds.
            second.transform.position = new Vector3(3f, 0f, 1f);
            Assert.True(second.AddItem());
            Assert.Equal(kStartingCash - 200, Coins);

            // With 50 coins left a house is not even taken from the shop.
            LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(250, CurrencyType.Coins);
            ShopViewController.Instance.OnItemTapped(kHouse);
            Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<AppCell>(), cell => !cell.IsPlacedInWorld() && !cell.IsItemRemoved());

            // Only the two successful placements queued an AddCell event; the refused placement
            // and the refused tap added none.
            Assert.Equal(2, SentChangeEvents().OfType<AddCellChangeEventMessage>().Count());
        }

        [Fact]
        public void Rules_ABuildingUnderConstructionOrABlockHoldingHousesStaysOnTheBoard()
        {
            HousingContainerCellBehaviour block = LoadCityWithAnApartmentBlock(GameBoard.Board(10, 10, GameBoard.Cell(7, kHouse, 6, 6)));
            var house = (AppCell)Cell.GetCellWithCellId(7);
            // needsTap marks the house as waiting for its tap, which counts as under construction
            // here.
            house.AppCellInfo.needsTap = true;

            Assert.False(house.StoreEditableItem());
            // Cell 20 is the block holding a house, which also refuses to be stored.
            Assert.False(((AppCell)Cell.GetCellWithCellId(20)).StoreEditableItem());
            Assert.False(BoardStorageManager.Instance.HasItem(kHouse));
            Assert.False(BoardStorageManager.Instance.HasItem(kHouseContainer));
            // No refused store queues anything.
            Assert.Empty(SentChangeEvents());
        }

        [Fact]
        public void Rules_AnExpansionWaitsForItsBricksAndItsTimer()
        {
            // The board's storage starts with 2 of the quest's 3 bricks.
            AppExpansionSignBehaviour beach = LoadCityWithABeach(GameBoard.Board(10, 10).Storing(kBrick, 2));
            var expansionView = new AppExpansionViewController();
            expansionView.Configure(beach);

            // 2 of the 3 bricks: the land is not expanded.
            expansionView.OnExpandTapped();
            Assert.Null(GameContextModel<BoardMessage, SharedBoard>.Instance.UserExpansion(kBeach));

            // With the third it is, but it cannot be finished before its minute is up.
            BoardStorageManager.Instance.StoreBoardItem(kBrick, 1);
            beach.Reset();
            expansionView.OnExpandTapped();
            // Frames are run so the expansion can start before it is checked.
            EngineLoop.RunFrames(3, 0.1f);
            Assert.NotNull(GameContextModel<BoardMessage, SharedBoard>.Instance.UserExpansion(kBeach));
            // Its minute has not passed, so finishing is refused.
            Assert.False(beach.TapToFinishExpansion());

            object[] sent = SentChangeEvents();
            Assert.Empty(sent.OfType<ClickToFinishExpansionChangeEventMessage>());
            // Only the successful second tap added an expansion; the first tap queued nothing.
            Assert.Single(sent.OfType<AddExpansionChangeEventMessage>());
        }
    }
}
