using System.Linq;
using System.Threading;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Currency;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Belsavel.Tests.PlayerStart;

namespace Belsavel.Tests
{
    /// <summary>
    /// The jobs of the items on the board, from the player's start: the content's city (a cottage, a bakery, apartments,
    /// an oak tree and an all-purpose permit in storage, a flower shop in the shop whose own permit the player lacks).
    /// </summary>
    [Collection("Unity engine")]
    public class StartBoardTests
    {
        const int kAllPurposePermit = 20001;
        const int kFlowerShop = 20002;
        const int kOakTree = 108;
        const int kCottage = 102;
        const int kBakery = 103;
        const int kBrick = 20005;
        // Land no cell holds, where an item taken by the city hall (the first-time tutorial centres the camera on it) is
        // dragged to be placed.
        static readonly Vector3 kFreeLand = new Vector3(7f, 0f, 13f);

        static HUDView HUD
        {
            get { return ViewManagerRegistry.MainViewManager.GetComponentInChildren<HUDView>(); }
        }

        static int Coins
        {
            get { return LegacyCurrencyManagerFactory.GetCurrencyManager().CurrencyAmount(CurrencyType.Coins); }
        }

        static int Gems
        {
            get { return LegacyCurrencyManagerFactory.GetCurrencyManager().CurrencyAmount(CurrencyType.Gems); }
        }

        /// <summary>
        /// A touch began and ended at the world point's place on the screen.
        /// </summary>
        static void Tap(Vector3 at)
        {
            Vector2 screen = Camera.main.WorldToScreenPoint(at);
            EngineInput.Touch(0, screen, TouchPhase.Began);
            EngineLoop.RunFrame(0.1f);
            EngineInput.Touch(0, screen, TouchPhase.Ended);
            EngineLoop.RunFrames(10, 0.1f);
        }

        static T Shown<T>() where T : Component
        {
            return ViewManagerRegistry.MainViewManager.GetComponentsInChildren<T>().FirstOrDefault(view => view.gameObject.activeInHierarchy);
        }

        /// <summary>
        /// The shop's category pressed on the HUD, the item of that name tapped in it.
        /// </summary>
        static void TapInShop(int category, string name, bool pressCategory = true)
        {
            if (pressCategory)
            {
                Views.Click(HUD.ShopButtonContainer.GetComponentsInChildren<HUDShopButtonCategoryView>()[category].GetComponent<Button>());
                EngineLoop.RunFrames(10, 0.1f);
            }
            ShopItemView cell = Shown<ShopView>().ItemCollectionView.GetComponentsInChildren<ShopItemView>()
                .Single(item => item.transform.Find("_nameLabel").GetComponent<FontController>().text == name);
            Views.Click(cell.GetComponentInChildren<Toggle>());
            EngineLoop.RunFrames(10, 0.1f);
        }

        /// <summary>
        /// The new cell taken from the shop, not yet placed.
        /// </summary>
        static AppCell Taken
        {
            get { return Object.FindObjectsOfType<AppCell>().SingleOrDefault(cell => !cell.IsPlacedInWorld()); }
        }

        /// <summary>
        /// Closed as the player closes it, the shop lets go of the game's static events.
        /// </summary>
        static void CloseShop()
        {
            ShopView shop = Shown<ShopView>();
            if (shop != null)
            {
                StartTests.CloseShop(shop);
            }
        }

        /// <summary>
        /// Frames run until the server stand-in received that many change events of the type; the last one received.
        /// </summary>
        static T Received<T>(Player.Player player, int count = 1) where T : class
        {
            for (int i = 0; i < 600 && player.Server.ReceivedChangeEvents.OfType<T>().Count() < count; i++)
            {
                EngineLoop.RunFrame(0.1f);
                Thread.Sleep(2);
            }
            return player.Server.ReceivedChangeEvents.OfType<T>().LastOrDefault();
        }

        /// <summary>
        /// A touch held on the board object (the centre of its collider) until the item lifts, then lifted.
        /// </summary>
        static void Hold(Component target)
        {
            Vector2 at = Camera.main.WorldToScreenPoint(target.GetComponentInChildren<Collider>().bounds.center);
            EngineInput.Touch(0, at, TouchPhase.Began);
            EngineLoop.RunFrame(0.1f);
            for (int i = 0; i < 15; i++)
            {
                Thread.Sleep(100);
                EngineInput.Touch(0, at, TouchPhase.Stationary);
                EngineLoop.RunFrame(0.1f);
            }
            EngineInput.Touch(0, at, TouchPhase.Ended);
            EngineLoop.RunFrames(10, 0.1f);
        }

        [Fact]
        public void Job02_ABusinessWithoutItsPermitIsBoughtWithTheAllPurposePermitOnceConfirmed()
        {
            PlayerStart.Run(player =>
            {
                TapInShop(1, "Flower Shop");
                AppCell flowerShop = Taken;
                Touches.Drag(flowerShop, kFreeLand);
                Press(Shown<ItemMoveView>(), "_buyButton");
                // Declined, the dialog goes and buys nothing; asked again, it is confirmed.
                Assert.Empty(Exceptions(() => Press(Shown<PermitSpendConfirmView>(), "CloseButton")));
                Assert.Null(Shown<PermitSpendConfirmView>());
                Assert.False(flowerShop.IsPlacedInWorld());
                Assert.Equal(2, BoardStorageManager.Instance.GetNumberInStorage(kAllPurposePermit));
                Press(Shown<ItemMoveView>(), "_buyButton");
                string confirm = Shown<PermitSpendConfirmView>().transform.Find("_bodyLabel").GetComponent<FontController>().text;
                Press(Shown<PermitSpendConfirmView>(), "ConfirmButton");

                Assert.True(flowerShop.IsPlacedInWorld());
                Assert.Equal(1, BoardStorageManager.Instance.GetNumberInStorage(kAllPurposePermit));
                Assert.Equal(kFlowerShop, Received<AddCellChangeEventMessage>(player).itemId);

                // The bakery, whose own permit is the all-purpose one, costs that permit and no coins.
                string coins = HUD.transform.Find("_coinLabel").GetComponent<FontController>().text;
                TapInShop(1, "Bakery");
                Touches.Drag(Taken, new Vector3(10f, 0f, 13f));
                Press(Shown<ItemMoveView>(), "_buyButton");
                Assert.Equal(kBakery, Received<AddCellChangeEventMessage>(player, 2).itemId);
                Assert.False(BoardStorageManager.Instance.HasItem(kAllPurposePermit));
                Assert.Equal(coins, HUD.transform.Find("_coinLabel").GetComponent<FontController>().text);

                // With no permit left a second one is not even taken from the shop: the dialog tells which permit it needs.
                TapInShop(1, "Flower Shop");
                PermitNeededView needed = Shown<PermitNeededView>();
                Assert.Null(Taken);
                Assert.Equal(new[] { "You have no Flower Shop Permit. Use an all-purpose permit to build the Flower Shop?",
                    "The Flower Shop needs one Flower Shop Permit. Fill orders to earn one." },
                    new[] { confirm, needed.transform.Find("_bodyLabel").GetComponent<FontController>().text });
                CloseShop();
            }, content =>
            {
                BoardMessage board = content.Get<BoardMessage>("Board");
                board.userItems.data[kAllPurposePermit].count = 2;
                content.Set("Board", board);
            });
        }

        [Fact]
        public void Job06_AStoredTreeIsPlacedFromTheHUDsStorageForFree()
        {
            PlayerStart.Run(player =>
            {
                Press(HUD.ShopButtonContainer.GetComponentInChildren<HUDShopButtonView>(), "_storageButton");
                Views.Click(Shown<ShopView>().ItemCollectionView.GetComponentInChildren<ShopItemView>().GetComponentInChildren<Toggle>());
                EngineLoop.RunFrames(10, 0.1f);
                AppCell tree = Taken;
                Press(Shown<ItemMoveView>(), "_buyButton");

                Assert.True(tree.IsPlacedInWorld());
                Assert.False(BoardStorageManager.Instance.HasItem(kOakTree));
                Assert.Equal(kOakTree, Received<UnstoreCellChangeEventMessage>(player).itemId);
                CloseShop();
            });
        }
    
        [Fact]
        public void Job03_ALiftedSawmillIsDraggedToAFreeTileAndTurned()
        {
            PlayerStart.Run(player =>
            {
                Cell sawmill = Cell.GetCellWithCellId(24);
                Hold(sawmill);
                // Dragged by a touch from its middle to the ground point its corner goes to: the tile (7, 1), 120 units a tile.
                Touches.Drag(Camera.main.WorldToScreenPoint(sawmill.GetComponent<Collider>().bounds.center), Camera.main.WorldToScreenPoint(new Vector3(7f, 0f, 1f)));
                EngineLoop.RunFrames(10, 0.1f);
                Press(Shown<ItemEditView>(), "_rotateButton");
                Press(Shown<ItemEditView>(), "_confirmButton");

                MoveCellChangeEventMessage move = Received<MoveCellChangeEventMessage>(player);
                Assert.Equal(new[] { 24, 90, 840, 120 }, new[] { (int)move.cellChangeEventMessage.cellId, move.targetRotation, move.targetX, move.targetZ });
                CloseShop();
            });
        }

        // The arrow over the held item and the spinners over the storage's pictures load.
        [Fact]
        public void Job04_ALiftedCottageIsStoredOnceConfirmedAndAgainOncePlacedFromStorage()
        {
            var failedLoads = new System.Collections.Generic.List<string>();
            PrefabLoaderFailureEventHandler onLoadFailed = (loader, failure) => failedLoads.Add(failure.prefabName);
            PrefabLoader.LoadFailed += onLoadFailed;
            PlayerStart.Run(player =>
            {
                Hold(Cell.GetCellWithCellId(22));
                Press(Shown<ItemEditView>(), "_storeButton");
                Press(Shown<ConfirmStoreView>(), "ConfirmButton");

                Assert.Equal(22ul, Received<StoreCellChangeEventMessage>(player).cellChangeEventMessage.cellId);
                Assert.Equal(1, BoardStorageManager.Instance.GetNumberInStorage(kCottage));

                // The stored cottage placed again from the HUD's storage, lifted and stored a second time.
                CloseShop();
                Press(HUD.ShopButtonContainer.GetComponentInChildren<HUDShopButtonView>(), "_storageButton");
                TapInShop(0, "Cottage", false);
                AppCell cottage = Taken;
                Touches.Drag(cottage, kFreeLand);
                Press(Shown<ItemMoveView>(), "_buyButton");
                CloseShop();
                Hold(cottage);
                Press(Shown<ItemEditView>(), "_storeButton");
                Press(Shown<ConfirmStoreView>(), "ConfirmButton");
                Assert.Equal(cottage.CellId, Received<StoreCellChangeEventMessage>(player, 2).cellChangeEventMessage.cellId);
                Assert.Equal(1, BoardStorageManager.Instance.GetNumberInStorage(kCottage));
                CloseShop();
            });
            PrefabLoader.LoadFailed -= onLoadFailed;
            Assert.Empty(failedLoads.Intersect(new[] { "ItemHoldEditModeView", "LoadingSpinner" }));
        }

        [Fact]
        public void Job05_ALiftedCottageThenTheTreeAreSoldOnceConfirmedTheCityHallIsNot()
        {
            PlayerStart.Run(player =>
            {
                int coins = Coins;
                Hold(Cell.GetCellWithCellId(22));
                Press(Shown<ItemEditView>(), "_sellButton");
                Press(Shown<ConfirmSellView>(), "ConfirmButton");

                Assert.Equal(22ul, Received<SellCellChangeEventMessage>(player).cellChangeEventMessage.cellId);
                Assert.Equal(coins + 50, Coins);

                // Still designing the board, the tree tapped is lifted and sold as well; the city hall lifted offers no sale.
                Tap(Cell.GetCellWithCellId(29).GetComponent<Collider>().bounds.center);
                Press(Shown<ItemEditView>(), "_sellButton");
                Press(Shown<ConfirmSellView>(), "ConfirmButton");
                Assert.Equal(29ul, Received<SellCellChangeEventMessage>(player, 2).cellChangeEventMessage.cellId);
                Tap(Cell.GetCellWithCellId(1).GetComponent<Collider>().bounds.center);
                Press(Shown<ItemEditView>(), "_sellButton");
                Assert.Null(Shown<ConfirmSellView>());
                Assert.False(Shown<ItemEditView>().transform.Find("_storeButton").GetComponent<Button>().interactable);
                CloseShop();
            });
        }

        [Fact]
        public void Job09And08_ANewCottageIsSpedUpForGemsAndFinishedByItsBubble()
        {
            PlayerStart.Run(player =>
            {
                TapInShop(0, "Cottage");
                AppCell cottage = Taken;
                Touches.Drag(cottage, kFreeLand);
                Press(Shown<ItemMoveView>(), "_buyButton");
                CloseShop();
                Assert.True(cottage.IsInBuildState);

                int gems = Gems;
                Tap(cottage.GetComponent<Collider>().bounds.center);
                Press(Shown<AppCellBuildingProgressView>(), "_speedUpButton");
                Assert.Equal(cottage.CellId, Received<FertilizeBuildingChangeEventMessage>(player).cellChangeEventMessage.cellId);
                Assert.Equal(gems - 1, Gems);

                // Built, it waits for a tap on its bubble.
                Tap(cottage.GetComponentInChildren<CTATapResponder>().GetComponent<Collider>().bounds.center);
                Assert.Equal(cottage.CellId, Received<TapOnConstructedCellChangeEventMessage>(player).cellChangeEventMessage.cellId);
                Assert.False(cottage.IsInBuildState);
            });
        }

        [Fact]
        public void Job10_TheCottageMovesIntoTheApartments()
        {
            PlayerStart.Run(player =>
            {
                Cell apartments = Cell.GetCellWithCellId(28);
                Tap(apartments.GetComponent<Collider>().bounds.center);
                Press(Shown<ContainerItemView>(), "_emptyView/_addHouseView");
                Cell cottage = Cell.GetCellWithCellId(22);
                ContainerAddCellToSlotChangeEventMessage added = null;
                string[] exceptions = Exceptions(() =>
                {
                    Tap(cottage.GetComponent<Collider>().bounds.center);
                    added = Received<ContainerAddCellToSlotChangeEventMessage>(player);
                });
                Assert.Equal(new[] { 28ul, 22ul }, new[] { added.cellChangeEventMessage.cellId, added.addedCellId });
                Assert.Null(Cell.GetCellWithCellId(22));
                // It flew into the apartments (BuildingFlyingObject), out of the board's merged meshes, and is destroyed as
                // it lands, with no exception.
                Assert.True(cottage == null);
                Assert.Empty(exceptions);
                Press(HUD, "ContainerModeConfirmButton");
            });
        }

        [Fact]
        public void Job10_ACottageHeldByTheApartmentsIsTakenOutAndPlaced()
        {
            PlayerStart.Run(player =>
            {
                // Opened, closed by a tap on empty land and opened again, the dialog shows its slots.
                Tap(Cell.GetCellWithCellId(28).GetComponent<Collider>().bounds.center);
                Tap(new Vector3(3.5f, 0f, 3.5f));
                Assert.Null(Shown<ContainerView>());
                Tap(Cell.GetCellWithCellId(28).GetComponent<Collider>().bounds.center);
                Assert.Equal(4, Shown<ContainerView>().GetComponentsInChildren<ContainerItemView>().Length);
                // The filled slot offers its item, not the buttons that add items.
                Assert.Equal(new[] { "_filledView" }, Shown<ContainerItemView>().GetComponentsInChildren<Button>().Select(button => button.name));
                Press(Shown<ContainerItemView>(), "_filledView");
                Touches.Drag(Taken, kFreeLand);
                Press(Shown<ItemEditView>(), "_confirmButton");
                Assert.Equal(kCottage, Received<ContainerRemoveItemFromSlotsChangeEventMessage>(player).removedItemId);
            }, content =>
            {
                BoardMessage board = content.Get<BoardMessage>("Board");
                AppCellMessage apartments = board.cells.Cast<AppCellMessage>().Single(cell => cell.BaseCell.cellId == 28);
                apartments.itemsInSlots = new System.Collections.Generic.List<int> { kCottage };
                content.Set("Board", board);
            });
        }

        [Fact]
        public void Job11_ASlotOfTheApartmentsOpensForItsBricks()
        {
            PlayerStart.Run(player =>
            {
                Tap(Cell.GetCellWithCellId(28).GetComponent<Collider>().bounds.center);
                // With its parts held, the dialog offers the slot's unlock, not the parts' purchase.
                Assert.DoesNotContain("BuyAllButton", Shown<ContainerView>().GetComponentsInChildren<Button>().Select(button => button.name));
                Press(Shown<ContainerView>(), "_upgradeView/UnlockSlotButton");

                Assert.Equal(28ul, Received<ContainerUnlockSlotChangeEventMessage>(player).cellChangeEventMessage.cellId);
                Assert.False(BoardStorageManager.Instance.HasItem(kBrick));
            });
        }

        [Fact]
        public void Job11_WithoutBricksTheSlotOpensForThePartsBought()
        {
            PlayerStart.Run(player =>
            {
                // The parts are bought as the container's model buys them, for coins.
                int coins = Coins;
                Tap(Cell.GetCellWithCellId(28).GetComponent<Collider>().bounds.center);
                Press(Shown<ContainerView>(), "_buyMissingPartsView/BuyAllButton");

                Assert.Equal(new[] { kBrick }, Received<BuyAllItemsChangeEventMessage>(player).itemIds);
                Assert.Equal(28ul, Received<ContainerUnlockSlotChangeEventMessage>(player).cellChangeEventMessage.cellId);
                Assert.Equal(coins - 4, Coins);
            }, content =>
            {
                BoardMessage board = content.Get<BoardMessage>("Board");
                board.userItems.data.Remove(kBrick);
                content.Set("Board", board);
            });
        }

        [Fact]
        public void Job17_TheLockedLandTappedShowsThePointOfInterestItHoldsRepaired()
        {
            PlayerStart.Run(player =>
            {
                var land = Object.FindObjectsOfType<AppExpansionBehaviour>().Single(expansion => expansion.ExpansionMessage.BaseExpansion.expansionId == 1);
                Tap(land.GetComponent<Collider>().bounds.center);
                POILockedView poi = Shown<POILockedView>();
                Assert.Equal(new[] { "Old Mill", "+10" }, new[] { "_headerText", "_populationRewardContainer/_populationRewardText" }
                    .Select(label => poi.transform.Find(label).GetComponent<FontController>().text));
                // It gives no mastery: no "+0" shows.
                Assert.DoesNotContain("+0", poi.GetComponentsInChildren<FontController>().Select(label => label.text));
            });
        }

        [Fact]
        public void Job07_TheGroundTappedInTheRoadEditModeGetsARoadAndTheNetworkIsSentOnLeaving()
        {
            PlayerStart.Run(player =>
            {
                // Empty land south of the road row, tapped in the road edit mode, gets a road; the HUD's confirm leaves the mode.
                Press(HUD.ShopButtonContainer.GetComponentInChildren<HUDShopButtonView>(), "RoadEditModeButton");
                Tap(new Vector3(3.5f, 0f, 3.5f));
                // So does the middle of the tile just north of the row's road (7, 7), which stays.
                Tap(new Vector3(7.5f, 0f, 8.5f));
                Assert.NotNull(Cell.GetCellWithCellId(9));
                Press(HUD, "RoadEditModeConfirmButton");
                // The new road reaches nothing: leaving the mode is confirmed.
                Press(Shown<ConfirmEditView>(), "ConfirmButton");
                Received<AddCellChangeEventMessage>(player, 2);
                // Roads on the tapped tiles (3, 3) and (7, 8), 120 units a tile.
                Assert.Equal(new[] { 101, 360, 360, 101, 840, 960 }, player.Server.ReceivedChangeEvents.OfType<AddCellChangeEventMessage>()
                    .SelectMany(road => new[] { road.itemId, road.targetX, road.targetZ }));
                Assert.NotNull(Received<UpdateRoadConnectivityChangeEventMessage>(player));
            }, content => content.Set("DisplayNotices", new DisplayNotice.DisplayNoticesMessage()));
        }

        [Fact]
        public void Job07_ARoadTappedInTheRoadEditModeGoes()
        {
            PlayerStart.Run(player =>
            {
                // The last road of the row, tapped in the road edit mode, is taken away; the HUD's confirm leaves the mode.
                Press(HUD.ShopButtonContainer.GetComponentInChildren<HUDShopButtonView>(), "RoadEditModeButton");
                Tap(Cell.GetCellWithCellId(21).GetComponent<Collider>().bounds.center);
                Assert.Null(Cell.GetCellWithCellId(21));
                Press(HUD, "RoadEditModeConfirmButton");
                // A building the road reached is cut off: leaving the mode is confirmed (no notice of the login over it).
                Press(Shown<ConfirmEditView>(), "ConfirmButton");
                Assert.Equal(21ul, Received<SellCellChangeEventMessage>(player).cellChangeEventMessage.cellId);
                Assert.NotNull(Received<UpdateRoadConnectivityChangeEventMessage>(player));
            }, content => content.Set("DisplayNotices", new DisplayNotice.DisplayNoticesMessage()));
        }
    }
}
