using System;
using System.Linq;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.AppConstants;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.Game.Items;
using Belsavel.GameModes;
using Belsavel.Items;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests
{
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
        const int kStartingCash = 500;
        const int kStartingGems = 20;
        const int kBuildingStorage = 3;

        static AppItemListMessage Items()
        {
            AppItemMessage house = GameBoard.Item(kHouse, AppItem.ItemCategory.House, 2, 2);
            house.cellboardItem.flags = 8; // storable
            house.cellboardItem.sellingPrice = 40;
            house.cellboardItem.buildMaturity = 60;
            house.cellboardItem.buildFertilizeCost = 10;
            // An apartment block holding up to 3 houses, 2 of its slots open from the start.
            AppItemMessage container = GameBoard.Item(kHouseContainer, AppItem.ItemCategory.Container, 2, 2, subCategory: AppItem.ITEM_SUBCATEGORY_CONTAINER_HOUSES);
            container.cellboardItem.behaviours = new[] { typeof(HousingContainerCellBehaviour).FullName };
            container.totalContainerSlots = 3;
            container.initialUnlockedContainerSlots = 2;
            return GameBoard.Items(house, container,
                                   GameBoard.Item(kBrick, AppItem.ItemCategory.Part, 1, 1),
                                   GameBoard.Item(kRoad, AppItem.ItemCategory.Road, 1, 1, 10),
                                   GameBoard.Item(kStall, AppItem.ItemCategory.Business, 1, 1, subCategory: 5),
                                   GameBoard.Item(kStallPermit, AppItem.ItemCategory.Permit, 1, 1, subCategory: 5),
                                   GameBoard.Item(kAllPurposePermit, AppItem.ItemCategory.Permit, 1, 1, subCategory: 1));
        }

        /// <summary>
        /// Houses cost 100 coins, and 50 more for each house the player has bought.
        /// </summary>
        static AppConstantsMessage Constants()
        {
            var constants = new AppConstantsMessage();
            constants.sharedConstants = new SharedConstantsMessage();
            constants.sharedConstants.deviceTier = AssetQuality.HIGH;
            constants.houseBasePrice = 100;
            constants.housePriceMultiplier = 50;
            constants.housePricePower = 1f;
            // Roads join the network at the train station's road, on tile (0, 5).
            constants.roadItemId = kRoad;
            var station = new TrainStationDataMessage();
            station.roadPosition = new Vector3Message { x = 0f, y = 0f, z = 5f };
            station.colliderCenter = new Vector3Message();
            station.colliderSize = new Vector3Message();
            constants.trainStationDataPerBoard = new TrainStationDataDictionaryMessage();
            constants.trainStationDataPerBoard.data[1] = station;
            // Every further slot of an apartment block takes 2 bricks.
            var slotParts = new ContainerPartsListMessage();
            slotParts.itemsList.Add(new ItemQuantityMessage(kBrick, 2));
            constants.slotUnlockScheduleForContainers = new ContainerPartsScheduleMessage();
            constants.slotUnlockScheduleForContainers.data[0] = slotParts;
            return constants;
        }

        /// <summary>
        /// The city of a player with 500 coins: a 10 by 10 board, the shop, and the game scene open.
        /// </summary>
        static void LoadCity(BoardMessage board, params (string Key, ProtobufMessage Model)[] models)
        {
            AppUserInfoMessage user = GameData.User(1, 5);
            user._baseUserInfoMessage.cash = kStartingCash;
            user._baseUserInfoMessage.favorAmount = kStartingGems;
            user.userGlobalCityHallInfo = new UserGlobalCityHallInfoMessage();
            user.userGlobalCityHallInfo.cityHallLevelId = 1;
            GameData.Load(new (string, ProtobufMessage)[] {
                ("UserInfo", user), ("AppConstants", Constants()), ("ItemLoot", new AppItemLootDictionaryMessage()), ("CtaInfo", new CTAInfoMessage()),
                ("Items", Items()),
                ("BakeryCategorySlotList", GameBoard.Shop(GameBoard.ShopCategory(AppItem.ItemCategory.House, 0, kHouse),
                                                          GameBoard.ShopCategory(AppItem.ItemCategory.House, kBuildingStorage))),
                ("Board", board) }.Concat(models).ToArray());
            GameBoard.Open();
        }

        static void LoadCity(params AppCellMessage[] cells)
        {
            LoadCity(GameBoard.Board(10, 10, cells));
        }

        /// <summary>
        /// The queued change events as the next request carries them to the server.
        /// </summary>
        static object[] SentChangeEvents()
        {
            var request = new ApplyChangesMessage();
            GameData.ChangeEvents.PiggybackChangeEventsOntoRequestMessage(request);
            return request.RequestMessage.changeEvents.Select(changeEvent => (object)changeEvent.GetContainedMessage()).ToArray();
        }

        /// <summary>
        /// The item tapped in the shop's category: the new cell, not yet on the board.
        /// </summary>
        static AppCell TapInShop(int categoryIndex, int itemId)
        {
            ShopViewController.Instance.Setup(categoryIndex);
            ShopViewController.Instance.OnItemTapped(itemId);
            return UnityEngine.Object.FindObjectsOfType<AppCell>().Single(cell => !cell.IsPlacedInWorld() && !cell.IsItemRemoved());
        }

        /// <summary>
        /// A new cell of the item, made as the shop's tap makes it, and bought where the board put it
        /// as BuyTapped buys: the item added, then the edit mode left.
        /// </summary>
        static AppCell Buy(int itemId)
        {
            AppCell cell = null;
            BoardCellFactory.Instance.CreateCell(itemId, CellState.EditMode | CellState.Store, created => cell = (AppCell)created);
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
            AppCellMessage house = GameBoard.Cell(7, kHouse, 1, 5);
            house.BaseCell.startTime = TimeUtils.Now + secondsLeft;
            house.needsTap = true;
            LoadCity(GameBoard.Cell(1, kRoad, 0, 5), house);
            return (AppCell)Cell.GetCellWithCellId(7);
        }

        /// <summary>
        /// An apartment block by the station's road holding one house, 2 of its 3 slots open.
        /// </summary>
        static HousingContainerCellBehaviour LoadCityWithAnApartmentBlock(BoardMessage board)
        {
            AppCellMessage block = GameBoard.Cell(20, kHouseContainer, 1, 5);
            block.unlockedSlotCount = 2;
            block.itemsInSlots = new System.Collections.Generic.List<int> { kHouse };
            board.cells.Add(GameBoard.Cell(1, kRoad, 0, 5));
            board.cells.Add(block);
            LoadCity(board);
            return Cell.GetCellWithCellId(20).GetComponent<HousingContainerCellBehaviour>();
        }

        [Fact]
        public void Job01_BuyAndPlaceABuilding()
        {
            LoadCity();

            AppCell house = TapInShop(0, kHouse);
            Assert.Equal(typeof(EditableItemEditMode), GameModeManager.Instance.CurrentGameModeType);
            Assert.True(house.AddItem());

            Assert.Equal(kStartingCash - 100, UserInfo.Instance.Cash);
            Assert.Same(house, BoardManager.Instance.GetCellAtPosition(house.transform.position + new Vector3(1.5f, 0f, 1.5f)));
            var added = Assert.IsType<AddCellChangeEventMessage>(SentChangeEvents().Single());
            Assert.Equal(kHouse, added.itemId);
            Assert.Equal(house.CellId, added.cellChangeEventMessage.cellId);
            Assert.Equal(new[] { house.GridPosition.x * 120, house.GridPosition.y * 120 }, new[] { added.targetX, added.targetZ });
        }

        [Fact]
        public void Job02_ABusinessSpendsItsOwnPermitFirstThenAnAllPurposePermit()
        {
            LoadCity(GameBoard.Board(10, 10).Storing(kStallPermit, 1).Storing(kAllPurposePermit, 1));

            Assert.True(Buy(kStall).IsPlacedInWorld());
            Assert.False(BoardStorageManager.Instance.HasItem(kStallPermit));
            Assert.False(PermitManager.Instance.CanBuyItem(kStall, false));
            Assert.True(PermitManager.Instance.CanBuyItem(kStall, true));

            Assert.True(Buy(kStall).IsPlacedInWorld());
            Assert.False(BoardStorageManager.Instance.HasItem(kAllPurposePermit));

            // With no permit left the board refuses a third stall.
            Assert.False(PermitManager.Instance.CanBuyItem(kStall, true));
            Assert.False(Buy(kStall).IsPlacedInWorld());
            Assert.Equal(2, SentChangeEvents().OfType<AddCellChangeEventMessage>().Count());
        }

        [Fact]
        public void Job03_AMovedAndTurnedBuildingIsKeptWhereItWasDropped()
        {
            LoadCity(GameBoard.Cell(7, kHouse, 2, 2));
            GameModeManager.Instance.EnableGameMode<BoardDesignMode>();
            var house = (AppCell)Cell.GetCellWithCellId(7);
            // The player taps the house while designing the board, turns it and drags it away.
            house.SendMessage("BoardDesignModeOnObjectTapped", (object)null);
            house.SendMessage("BoardDesignModeOnObjectTapEnded", (object)null);
            Assert.Equal(typeof(EditableItemEditMode), GameModeManager.Instance.CurrentGameModeType);
            var editor = new ItemEditViewController(house);
            editor.RotateTapped();
            EngineLoop.RunFrames(10, 0.1f);
            house.transform.position = new Vector3(5f, 0f, 4f);
            editor.ConfirmTapped();

            Assert.Equal(typeof(BoardDesignMode), GameModeManager.Instance.CurrentGameModeType);
            var move = Assert.IsType<MoveCellChangeEventMessage>(SentChangeEvents().Single());
            Assert.Equal(7ul, move.cellChangeEventMessage.cellId);
            Assert.Equal(new[] { 600, 480, 90 }, new[] { move.targetX, move.targetZ, move.targetRotation });
            Assert.Same(house, BoardManager.Instance.GetCellAtPosition(new Vector3(6.5f, 0f, 4.5f)));
            Assert.Null(BoardManager.Instance.GetCellAtPosition(new Vector3(2.5f, 0f, 2.5f)));
        }

        [Fact]
        public void Job04_AStoredBuildingLeavesTheBoardForStorage()
        {
            LoadCity(GameBoard.Cell(7, kHouse, 2, 2));
            var house = (AppCell)Cell.GetCellWithCellId(7);

            Assert.True(house.StoreEditableItem());

            Assert.Equal(1, BoardStorageManager.Instance.GetNumberInStorage(kHouse));
            Assert.Null(BoardManager.Instance.GetCellAtPosition(new Vector3(2.5f, 0f, 2.5f)));
            Assert.Empty(GameContextModel<BoardMessage, SharedBoard>.Instance.Cells);
            var store = Assert.IsType<StoreCellChangeEventMessage>(SentChangeEvents().Single());
            Assert.Equal(7ul, store.cellChangeEventMessage.cellId);
        }

        [Fact]
        public void Job05_ASoldBuildingPaysItsSellingPrice()
        {
            LoadCity(GameBoard.Cell(7, kHouse, 2, 2));
            var house = (AppCell)Cell.GetCellWithCellId(7);

            house.SellEditableItem();

            Assert.Equal(kStartingCash + 40, UserInfo.Instance.Cash);
            Assert.Null(BoardManager.Instance.GetCellAtPosition(new Vector3(2.5f, 0f, 2.5f)));
            var sell = Assert.IsType<SellCellChangeEventMessage>(SentChangeEvents().Single());
            Assert.Equal(7ul, sell.cellChangeEventMessage.cellId);
        }

        [Fact]
        public void Job06_AStoredBuildingIsPlacedAgainForFree()
        {
            var storageTypes = new StringToIntDictionaryMessage();
            storageTypes.data["4-0"] = kBuildingStorage;
            LoadCity(GameBoard.Board(10, 10).Storing(kHouse, 1), ("BoardStorageTypeMap", storageTypes));

            AppCell house = TapInShop(1, kHouse);
            new ItemMoveViewController(house).BuyTapped();

            Assert.True(house.IsPlacedInWorld());
            Assert.False(BoardStorageManager.Instance.HasItem(kHouse));
            Assert.Equal(kStartingCash, UserInfo.Instance.Cash);
            Assert.Equal(typeof(LocalBoardMode), GameModeManager.Instance.CurrentGameModeType);
            var unstore = Assert.IsType<UnstoreCellChangeEventMessage>(SentChangeEvents().Single());
            Assert.Equal(kHouse, unstore.itemId);
        }

        [Fact]
        public void Job07_ARoadLaidFromTheStationConnectsTheHouseBesideIt()
        {
            // The station's road, a house one tile away from it, and a lone road.
            LoadCity(GameBoard.Cell(1, kRoad, 0, 5), GameBoard.Cell(7, kHouse, 2, 5), GameBoard.Cell(8, kRoad, 9, 9));
            var house = (AppCell)Cell.GetCellWithCellId(7);
            Assert.True(house.IsRoadDisconnected);

            new HUDShopButtonViewController(new GameObject("HUD").AddComponent<HUDShopButtonContainer>()).EnterRoadEditMode();
            // A tap on the ground between them lays a road, as AddRoadOnTapManager lays it; a tap on
            // the lone road takes it away.
            var board = (AppBoardManager)BoardManager.Instance;
            BoardCellFactory.Instance.CreateCellAtPosition(kRoad, 32768, new Vector3(1f, 0f, 5f), cell => board.AddCell(cell));
            Cell.GetCellWithCellId(8).SendMessage("RoadEditModeOnObjectTapEnded", (object)null);
            GameModeManager.Instance.DisableCurrentGameMode();

            Assert.True(house.IsRoadConnected);
            Assert.True(((AppCell)board.GetCellAtPosition(new Vector3(1.5f, 0f, 5.5f))).IsRoadConnected);
            Assert.Null(board.GetCellAtPosition(new Vector3(9.5f, 0f, 9.5f)));
            Assert.Equal(kStartingCash - 10, UserInfo.Instance.Cash);
            object[] sent = SentChangeEvents();
            Assert.Equal(new[] { typeof(AddCellChangeEventMessage), typeof(SellCellChangeEventMessage), typeof(UpdateRoadConnectivityChangeEventMessage) },
                         sent.Select(changeEvent => changeEvent.GetType()));
            Assert.Equal(8ul, ((SellCellChangeEventMessage)sent[1]).cellChangeEventMessage.cellId);
        }

        [Fact]
        public void Job08_TappingABuiltHouseFinishesIt()
        {
            AppCell house = LoadCityBuildingAHouse(-1);
            var building = house.GetComponent<AppCellBuildingBehaviour>();
            Assert.True(house.IsInBuildState);
            EngineLoop.RunFrames(2, 0.1f);
            var readyToFinish = house.GetComponent<Animator>().GetBehaviours<AppCellBuildingReadyToFinishStateMachineBehaviour>().Single();
            Assert.True(house.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("ReadyToFinish"));

            readyToFinish.OnCTATap();
            EngineLoop.RunFrames(2, 0.1f);

            Assert.False(house.IsInBuildState);
            Assert.Null(house.GetComponent<AppCellBuildingBehaviour>());
            var tap = Assert.IsType<TapOnConstructedCellChangeEventMessage>(SentChangeEvents().Single());
            Assert.Equal(7ul, tap.cellChangeEventMessage.cellId);
        }

        [Fact]
        public void Job09_SpeedingUpAHousePaysGemsForTheTimeLeft()
        {
            AppCell house = LoadCityBuildingAHouse(30);
            var speedUp = new AppCellBuildingProgressViewController();
            speedUp.Configure(house.GetComponent<AppCellBuildingBehaviour>());

            // Half of the minute is left: half of the 10 gems.
            Assert.Equal(5, speedUp.SpeedUpValue);
            speedUp.OnSpeedUpTapped();

            Assert.Equal(kStartingGems - 5, UserInfo.Instance.FavorAmount);
            Assert.False(house.IsBeingBuilt());
            var fertilize = Assert.IsType<FertilizeBuildingChangeEventMessage>(SentChangeEvents().Single());
            Assert.Equal(7ul, fertilize.cellChangeEventMessage.cellId);
            Assert.Equal(5, fertilize.proratedFertilizedCost);
            // The house still waits for its tap.
            EngineLoop.RunFrames(2, 0.1f);
            Assert.True(house.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("ReadyToFinish"));
        }

        [Fact]
        public void Job10_AHouseMovesIntoAnApartmentBlockAndAnotherMovesOut()
        {
            HousingContainerCellBehaviour block = LoadCityWithAnApartmentBlock(GameBoard.Board(10, 10, GameBoard.Cell(7, kHouse, 6, 6)));
            var blockView = new ContainerViewController();
            blockView.Configure(block);

            // Add: the block's mode, then a tap on the house.
            blockView.AddItems();
            Assert.Equal(typeof(HouseContainerEditMode), GameModeManager.Instance.CurrentGameModeType);
            Cell.GetCellWithCellId(7).SendMessage("HouseContainerEditModeOnObjectTapEnded", (object)null);
            GameModeManager.Instance.DisableCurrentGameMode();
            Assert.Equal(2, block.ContainerItemCount);
            Assert.True(block.IsFull);
            Assert.Null(Cell.GetCellWithCellId(7));

            // Take out: a tap on the first house, placed where the board puts it.
            blockView.ItemTapped(0);
            AppCell movedOut = UnityEngine.Object.FindObjectsOfType<AppCell>().Single(cell => cell.FromContainer);
            new ItemUnstoreViewController(movedOut).ConfirmTapped();
            Assert.True(movedOut.IsPlacedInWorld());
            Assert.Equal(1, block.ContainerItemCount);

            object[] sent = SentChangeEvents();
            var added = Assert.IsType<ContainerAddCellToSlotChangeEventMessage>(sent[0]);
            Assert.Equal(new[] { 20ul, 7ul }, new[] { added.cellChangeEventMessage.cellId, added.addedCellId });
            var removed = Assert.IsType<ContainerRemoveItemFromSlotsChangeEventMessage>(sent[1]);
            Assert.Equal(kHouse, removed.removedItemId);
            Assert.IsType<UnstoreCellChangeEventMessage>(sent[2]);
        }

        [Fact]
        public void Job11_ASlotOfAnApartmentBlockOpensForItsBricks()
        {
            HousingContainerCellBehaviour block = LoadCityWithAnApartmentBlock(GameBoard.Board(10, 10).Storing(kBrick, 3));

            Assert.True(block.UnlockSlot());

            Assert.Equal(3, block.UnlockedSlotsCount);
            Assert.Equal(1, BoardStorageManager.Instance.GetNumberInStorage(kBrick));
            var unlocked = Assert.IsType<ContainerUnlockSlotChangeEventMessage>(SentChangeEvents().Single());
            Assert.Equal(20ul, unlocked.cellChangeEventMessage.cellId);
            // Every slot is open now.
            Assert.False(block.HasLockedSlots);
            Assert.False(block.UnlockSlot());
        }
    }
}
