using System.Linq;
using Belsavel.CellBoard;
using Belsavel.CellBoard.ChangeEvents;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Crafting;
using Belsavel.Expansion;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.Game.Items;
using Belsavel.Quests;
using Belsavel.GlobalCraftQueue;
using Belsavel.InputHandling;
using Belsavel.Tutorials;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static Belsavel.Tests.PlayerStart;

namespace Belsavel.Tests
{
    /// <summary>
    /// Jobs 14-16, 18-29 and 60 from the start: land expansion, crafting and craft queues, raw goods by train, storage,
    /// where a missing part is made.
    /// </summary>
    [Collection("Unity engine")]
    public class StartCraftingTests
    {
        const int kWood = 200;
        const int kWheat = 201;
        const int kShovel = 220;
        const int kNails = 21001;
        const int kBigBarn = 21002;
        const ulong kBarnCell = 27;
        const int kCityHall = 100;
        const int kSawmill = 104;
        const int kBigSawmill = 21003;
        const ulong kSawmillCell = 24;
        const int kSawmillQueue = 1;
        const int kPlank = 300;
        const int kPlankItem = 210;
        const int kFirstTrack = 2;
        const int kSecondTrack = 21011;
        const int kWoodTrain = 310;
        const int kLockedTrack = 21012;
        const int kLevelLockedTrack = 21013;
        const ulong kWarehouseCell = 26;
        const int kBigWarehouse = 32001;
        const int kExpansion = 1;
        const int kNorthExpansion = 32001;
        const int kOakTree = 108;
        const ulong kOakTreeCell = 29;
        const int kLogs = 21031;
        const int kFirstTimeTutorial = 21031;

        static T Shown<T>() where T : Component
        {
            return ViewManagerRegistry.MainViewManager.GetComponentsInChildren<T>().FirstOrDefault();
        }

        static void PressHUD(string button)
        {
            Press(Shown<HUDView>(), button);
        }

        /// <summary>
        /// The change events of the message type that reached the server stand-in, once the frames that flush them (or
        /// the given number of them) have run (at most a minute of game time).
        /// </summary>
        static T[] Received<T>(Player.Player player, int count = 1) where T : ProtobufMessage
        {
            for (int i = 0; i < 60 && player.Server.ReceivedChangeEvents.OfType<T>().Count() < count; i++)
            {
                EngineLoop.RunFrames(10, 0.1f);
            }
            return player.Server.ReceivedChangeEvents.OfType<T>().ToArray();
        }

        static RawGoodsProducerEntityBehaviour Track(int queue)
        {
            return Object.FindObjectsOfType<RawGoodsProducerEntityBehaviour>().Single(track => track.Model.CraftQueueId == queue);
        }

        /// <summary>
        /// The host's drag of a view's draggable part (as Views.Click presses a button): pressed where it is, moved to the
        /// target's point and let go there.
        /// </summary>
        static void Drag(DragUIObject dragged, Transform target)
        {
            var at = new PointerEventData(EventSystem.current) { position = dragged.transform.position };
            dragged.OnPointerDown(at);
            dragged.OnBeginDrag(at);
            var to = new PointerEventData(EventSystem.current) { position = target.position };
            dragged.OnDrag(to);
            dragged.OnEndDrag(to);
            dragged.OnPointerUp(to);
            EngineLoop.RunFrames(10, 0.1f);
        }

        static void Tap(GameObject target)
        {
            Touches.Tap(target);
            EngineLoop.RunFrames(10, 0.1f);
        }

        /// <summary>
        /// The selection let go, as a tap beside it does: the dialog it showed closes and lets go of the game's static
        /// events before the next test.
        /// </summary>
        static void Deselect()
        {
            SelectionManager.Instance.Deselect();
            EngineLoop.RunFrames(10, 0.1f);
        }

        static GameObject Sawmill
        {
            get { return Object.FindObjectsOfType<AppCell>().Single(cell => cell.ItemId == kSawmill).gameObject; }
        }

        // Job 18: the sawmill tapped opens its crafts; a plank dragged onto the queue starts, from two of the wood. A
        // second fills the queue's two slots, and a third dragged onto the full queue only says so.
        [Fact]
        public void Job18_APlankIsDraggedOntoTheQueueOfTheTappedSawmill()
        {
            PlayerStart.Run(player =>
            {
                Tap(Sawmill);
                CraftingView crafts = Shown<CraftingView>();
                for (int plank = 0; plank < 3; plank++)
                {
                    Drag(crafts.GetComponentInChildren<CraftingItemView>().GetComponentInChildren<DragUIObject>(), crafts.transform.Find("_craftQueueView"));
                }
                Assert.Equal("The queue is full", Shown<FloatingTextView>().GetComponentInChildren<FontController>().text);
                Assert.False(crafts.transform.Find("_navigationArrowView/NextButton").gameObject.activeInHierarchy);
                Assert.False(crafts.GetComponentInChildren<CraftingItemView>().transform.Find("_inWorldEventView/_inWorldEventImage").gameObject.activeInHierarchy);
                Assert.False(Shown<CraftingTooltipView>().transform.Find("_lockedView/_lockedText").gameObject.activeInHierarchy);

                EnqueueGlobalCraftChangeEventMessage[] enqueued = Received<EnqueueGlobalCraftChangeEventMessage>(player);
                Assert.Equal(new[] { kSawmillQueue, kPlank, 0 }, new[] { enqueued[0].craftQueueId, enqueued[0].craftId, enqueued[0].slotIndex });
                Assert.Equal(new[] { 0, 1 }, enqueued.Select(craft => craft.slotIndex));
                Deselect();
            });
        }

        // Job 19: with one wood of the two a plank needs, the plank dragged onto the sawmill's queue asks for the other;
        // its buy all buys it and starts the plank.
        [Fact]
        public void Job19_TheWoodAPlankIsShortOfIsBoughtAndThePlankStarts()
        {
            PlayerStart.Run(player =>
            {
                Tap(Sawmill);
                CraftingView crafts = Shown<CraftingView>();
                Drag(crafts.GetComponentInChildren<CraftingItemView>().GetComponentInChildren<DragUIObject>(), crafts.transform.Find("_craftQueueView"));
                Press(Shown<NeedPartsView>(), "BuyAllButton");

                BuyAllItemsChangeEventMessage bought = Received<BuyAllItemsChangeEventMessage>(player).Single();
                Assert.Equal(new[] { kWood }, bought.itemIds);
                Assert.Equal(new[] { 1 }, bought.quantities);
                Assert.Equal(kPlank, Received<EnqueueGlobalCraftChangeEventMessage>(player).Single().craftId);
                Deselect();
            }, OneWood);
        }

        static void OneWood(TestContent content)
        {
            var board = content.Get<BoardMessage>("Board");
            board.userItems.data[kWood].count = 1;
            content.Set("Board", board);
        }

        // Job 60: with one wood of the two a plank needs, the wood's "get more" in the parts the plank asks for leaves the
        // sawmill for the station, whose idle track (where wood is ordered) the game opens once the camera is centred on
        // it.
        [Fact]
        public void Job60_TheWoodAPlankIsShortOfIsFoundAtTheStation()
        {
            PlayerStart.Run(player =>
            {
                Tap(Sawmill);
                CraftingView crafts = Shown<CraftingView>();
                Drag(crafts.GetComponentInChildren<CraftingItemView>().GetComponentInChildren<DragUIObject>(), crafts.transform.Find("_craftQueueView"));
                PartsNeededItemView wood = Shown<NeedPartsView>().GetComponentInChildren<PartsNeededItemView>();
                Assert.False(wood.transform.Find("_lockedContainer/_lockedLabel").gameObject.activeInHierarchy);
                Press(wood, "_getMoreView");

                Assert.Null(Shown<NeedPartsView>());
                Assert.Null(Shown<CraftingView>());
                Assert.Equal("Train Station", Shown<RawGoodsView>().transform.Find("_nameText").GetComponent<FontController>().text);
                Deselect();
            }, OneWood);
        }

        // Job 60's dialogs set aside for a "get more": one whose object is gone before they resume is let go with the
        // resume, so none is left waiting.
        [Fact]
        public void Job60_ASetAsideDialogWhoseObjectIsGoneIsLetGo()
        {
            PlayerStart.Run(player =>
            {
                var gone = new GameObject("Gone");
                CraftingNavigationManager.Instance.SuspendDialog(gone);
                Object.Destroy(gone);
                EngineLoop.RunFrame(0.1f);

                CraftingNavigationManager.Instance.ResumeDialog();

                Assert.False(CraftingNavigationManager.Instance.IsPending());
            });
        }

        /// <summary>
        /// The slots of the shown crafting dialog's queue, in their order.
        /// </summary>
        static CraftingQueueSlotView[] QueueSlots
        {
            get { return Shown<CraftingView>().QueueSlotViews.Select(slot => slot.GetComponentInChildren<CraftingQueueSlotView>()).ToArray(); }
        }

        // Job 20: a plank begun in the sawmill's queue is sped up by its slot's speed-up in the sawmill's dialog; the
        // plank flies into the queue (CraftingFlyingReward) with no exception.
        [Fact]
        public void Job20_TheRunningPlankIsSpedUpInItsSlot()
        {
            PlayerStart.Run(player =>
            {
                Tap(Sawmill);
                Assert.Empty(Exceptions(() => Press(QueueSlots[0], "_activeView/SpeedUpButton")));

                FertilizeGlobalCraftChangeEventMessage fertilized = Received<FertilizeGlobalCraftChangeEventMessage>(player).Single();
                Assert.Equal(new[] { kSawmillQueue, kPlank, 0, 1 }, new[] { fertilized.craftQueueId, fertilized.craftId, fertilized.slotIndex, fertilized.favorCost });
                Deselect();
            }, content => Queue(content, kSawmillQueue, kPlank));
        }

        // Job 21: the sawmill's third slot, for sale, is bought for its 15 gems.
        [Fact]
        public void Job21_TheSawmillsThirdSlotIsBought()
        {
            PlayerStart.Run(player =>
            {
                Tap(Sawmill);
                Assert.False(QueueSlots[2].transform.Find("_activeView/_speedupCostText").gameObject.activeInHierarchy);
                Press(QueueSlots[2], "_purchaseView/PurchaseButton");

                UnlockGlobalCraftSlotChangeEventMessage unlocked = Received<UnlockGlobalCraftSlotChangeEventMessage>(player).Single();
                Assert.Equal(new[] { kSawmillQueue, 2, 15 }, new[] { unlocked.craftQueueId, unlocked.slotIndex, unlocked.clientFavorCost });
                Deselect();
            });
        }

        // Job 22: a plank finished in the sawmill's queue stands over the sawmill; tapped, it goes to storage.
        [Fact]
        public void Job22_TheFinishedPlanksPickupTappedStoresIt()
        {
            PlayerStart.Run(player =>
            {
                Tap(Object.FindObjectOfType<CraftDooberView>().gameObject);

                StoreGlobalCraftChangeEventMessage stored = Received<StoreGlobalCraftChangeEventMessage>(player).Single();
                Assert.Equal(new[] { kSawmillQueue, kPlank, kPlankItem, 1, 0 },
                             new[] { stored.craftQueueId, stored.craftId, stored.productItemId, stored.productItemQuantity, stored.slotIndex });
            }, content => Queue(content, kSawmillQueue, kPlank, -1000));
        }

        // Job 23: the bubble over the sawmill, whose next level needs the shovel there is, opens the upgrade; its
        // button upgrades the sawmill.
        [Fact]
        public void Job23_TheSawmillsUpgradeBubbleOpensItsUpgrade()
        {
            PlayerStart.Run(player =>
            {
                Tap(Object.FindObjectOfType<IndustryUpgradeEntityBehaviour>().transform.Find("CTAIndustryUpgrade(Clone)").gameObject);
                Press(Shown<UpgradeBuildingView>(), "_upgradeButton");

                UpgradeCellChangeEventMessage upgraded = Received<UpgradeCellChangeEventMessage>(player).Single();
                Assert.Equal(kSawmillCell, upgraded.cellChangeEventMessage.cellId);
                Assert.Equal(kBigSawmill, upgraded.newItemId);
            });
        }

        /// <summary>
        /// The test's content: a craft in the user's queue, begun now or the given seconds from now.
        /// </summary>
        static void Queue(TestContent content, int queue, int craft, int begun = 0)
        {
            var queues = content.Get<UserGlobalCraftQueueDictionaryMessage>("UserGlobalCraftQueues");
            queues.data[queue].queueCrafts.Add(new UserGlobalCraftStateMessage(craft));
            queues.data[queue].startTime = TimeUtils.Now + begun;
            content.Set("UserGlobalCraftQueues", queues);
        }

        /// <summary>
        /// The test's content: the oak tree grows logs (wood, in a minute, sped up for nothing) on its own cell, and the
        /// first-time tutorial starts them there, speeds them up and harvests them.
        /// </summary>
        static void OakTreeTutorial(TestContent content)
        {
            var items = content.Get<AppItemListMessage>("Items");
            items.values.Single(item => item.baseItem.itemId == kOakTree).cellboardItem.behaviours = new[] { typeof(CraftCellBehaviour).FullName };
            content.Set("Items", items);
            var logs = new AppCraftMessage();
            logs._baseCraft = new CraftMessage();
            logs._baseCraft.craftId = kLogs;
            logs._baseCraft.name = "Logs";
            logs._baseCraft.minLevel = 1;
            logs._baseCraft.maturity = 60;
            logs._baseCraft.product = new CraftProductMessage();
            logs._baseCraft.product.itemId = kWood;
            logs._baseCraft.product.quantity = 1;
            var crafts = content.Get<CraftDictionaryMessage>("Crafts");
            crafts.data[kLogs] = logs;
            content.Set("Crafts", crafts);

            var start = new TutorialActionMessage();
            start.type = typeof(Tutorials.Actions.TutorialActionStartCraft).Name;
            start.order = 1;
            start.craftInfo = new TutorialActionCraftInfoMessage();
            start.craftInfo.craftId = kLogs;
            start.craftInfo.fertilize = true;
            var harvest = new TutorialActionMessage();
            harvest.type = typeof(Tutorials.Actions.TutorialActionHarvestCraft).Name;
            harvest.order = 2;
            foreach (TutorialActionMessage action in new[] { start, harvest })
            {
                action.cellInfo = new TutorialActionCellInfoMessage();
                action.cellInfo.cellId = kOakTreeCell;
            }
            var step = new TutorialStepMessage();
            step.stepId = 1;
            step.actions = new[] { start, harvest };
            var tutorial = new TutorialMessage();
            tutorial.tutorialId = kFirstTimeTutorial;
            tutorial.steps = new[] { step };
            var tutorials = content.Get<TutorialListMessage>("Tutorials");
            tutorials.values = tutorials.values.Concat(new[] { tutorial }).ToArray();
            content.Set("Tutorials", tutorials);
            var constants = content.Get<AppConstantsMessage>("AppConstants");
            constants.ftueTutorialId = kFirstTimeTutorial;
            content.Set("AppConstants", constants);
        }

        // Job 24: the first-time tutorial, played once the HUD is up, starts logs on the oak tree's cell, speeds them up
        // and harvests the wood.
        [Fact]
        public void Job24_TheFirstTimeTutorialStartsSpeedsUpAndHarvestsACraftOnItsCell()
        {
            PlayerStart.Run(player =>
            {
                HarvestCraftChangeEventMessage harvested = Received<HarvestCraftChangeEventMessage>(player).Single();
                Assert.Equal((kOakTreeCell, kWood), (harvested.cellChangeEventMessage.cellId, harvested.productItemId));
                StartCraftChangeEventMessage started = Received<StartCraftChangeEventMessage>(player).Single();
                Assert.Equal((kOakTreeCell, kLogs), (started.cellChangeEventMessage.cellId, started.craftId));
                Assert.Equal(kOakTreeCell, Received<FertilizeCraftChangeEventMessage>(player).Single().cellChangeEventMessage.cellId);
            }, OakTreeTutorial);
        }

        // Job 24: a speed-up that costs credits is taken too.
        [Fact]
        public void Job24_TheFirstTimeTutorialSpeedsUpACraftThatCostsCredits()
        {
            PlayerStart.Run(player =>
            {
                Assert.Equal(kOakTreeCell, Received<FertilizeCraftChangeEventMessage>(player).Single().cellChangeEventMessage.cellId);
            }, content =>
            {
                OakTreeTutorial(content);
                var crafts = content.Get<CraftDictionaryMessage>("Crafts");
                ((AppCraftMessage)crafts.data[kLogs])._baseCraft.fertilizeCost = 1;
                content.Set("Crafts", crafts);
            });
        }

        // Job 25: the station's first track tapped opens its trains; a train of wood dragged onto the track is ordered and
        // the dialog goes on to the idle track, the last free one, where a second train is ordered as the dialog closes.
        // A train comes into the station for them.
        [Fact]
        public void Job25_TrainsOfWoodAreDraggedOntoATappedTrackAndTheLastFreeOne()
        {
            PlayerStart.Run(player =>
            {
                Touches.Tap(Track(kFirstTrack).gameObject);
                EngineLoop.RunFrames(10, 0.1f);
                for (int train = 0; train < 2; train++)
                {
                    RawGoodsView trains = Shown<RawGoodsView>();
                    Drag(trains.GetComponentInChildren<RawGoodsPackageView>().GetComponentInChildren<DragUIObject>(), trains.transform.Find("_dropTargetView"));
                }

                EnqueueGlobalCraftChangeEventMessage[] enqueued = Received<EnqueueGlobalCraftChangeEventMessage>(player, 2);
                Assert.Equal(new[] { kFirstTrack, kWoodTrain, 0 }, new[] { enqueued[0].craftQueueId, enqueued[0].craftId, enqueued[0].slotIndex });
                Assert.Equal(kSecondTrack, enqueued[1].craftQueueId);
                Assert.Null(Shown<RawGoodsView>());
                Assert.True(Track(kSecondTrack).GetComponentInChildren<RawGoodsEntityAnimationController>().Animator.GetBool("Active"));
                Deselect();
            });
        }

        // Job 26: a track with a train of wood on its way (its 30 seconds just begun) tapped shows the train's
        // slider; its speed-up pays gems for the time left. The train leaves, and the next one ordered (on the idle
        // track) is the same train back from the pool: it comes in and waits in the station while its goods come.
        [Fact]
        public void Job26_ATrainOnItsWayIsSpedUpInTheSliderOfItsTappedTrack()
        {
            PlayerStart.Run(player =>
            {
                Touches.Tap(Track(kFirstTrack).gameObject);
                EngineLoop.RunFrames(10, 0.1f);
                Press(Shown<RawGoodsActiveSliderView>(), "SpeedUpButton");

                FertilizeGlobalCraftChangeEventMessage fertilized = Received<FertilizeGlobalCraftChangeEventMessage>(player).Single();
                Assert.Equal(new[] { kFirstTrack, kWoodTrain, 0 }, new[] { fertilized.craftQueueId, fertilized.craftId, fertilized.slotIndex });
                Assert.True(fertilized.favorCost > 0);
                Deselect();

                TrainStationAnimationController station = Object.FindObjectOfType<TrainStationAnimationController>();
                EngineLoop.RunFrames(100, 0.1f);
                Assert.Equal(TrainStationAnimationController.TrainAnimationState.ABSENT, station.AnimationState);
                Tap(Track(kSecondTrack).gameObject);
                RawGoodsView trains = Shown<RawGoodsView>();
                Drag(trains.GetComponentInChildren<RawGoodsPackageView>().GetComponentInChildren<DragUIObject>(), trains.transform.Find("_dropTargetView"));
                EngineLoop.RunFrames(100, 0.1f);
                Assert.Equal(TrainStationAnimationController.TrainAnimationState.IN_STATION, station.AnimationState);
                Assert.True(station.CurrentTrain.gameObject.activeInHierarchy);
                Assert.True(station.CurrentTrain.Animator.GetCurrentAnimatorStateInfo(0).IsName("Idle"));
                Deselect();
            }, content => Queue(content, kFirstTrack, kWoodTrain));
        }

        // Job 27: the bubble over the station's locked third track tapped opens it for its gems; the track's next bubble,
        // waiting for a train, tapped opens its trains, with no exception. Once the city hall's upgrade (job 37) reaches
        // level 2, the fourth track's bubble shows and unlocks it (the station unlocks its tracks in order, the third first).
        [Fact]
        public void Job27_TheLockedTracksBubbleTappedUnlocksIt()
        {
            PlayerStart.Run(player =>
            {
                Touches.Tap(Track(kLockedTrack).transform.Find("CTARawGoodsUnlock(Clone)").gameObject);

                UnlockGlobalCraftSlotChangeEventMessage unlocked = Received<UnlockGlobalCraftSlotChangeEventMessage>(player).Single();
                Assert.Equal(new[] { kLockedTrack, 0, 5 }, new[] { unlocked.craftQueueId, unlocked.slotIndex, unlocked.clientFavorCost });
                Assert.Empty(Exceptions(() => Tap(Track(kLockedTrack).transform.Find("CTARawGoodsEmpty(Clone)").gameObject)));
                Assert.NotNull(Shown<RawGoodsView>());
                Deselect();

                PressHUD("CityHallButton");
                Press(Shown<CityHallView>(), "_upgradeAvailableView/_buyUpgradeButton");
                Received<CityHallUpgradeStartChangeEventMessage>(player);
                PressHUD("CityHallButton");
                Press(Shown<CityHallView>(), "_upgradeInProgressView/SpeedupButton");
                Received<CityHallUpgradeSpeedUpChangeEventMessage>(player);
                Tap(Object.FindObjectsOfType<AppCell>().Single(cell => cell.ItemId == kCityHall).GetComponentInChildren<CTATapResponder>().gameObject);
                Received<CityHallUpgradeCompleteChangeEventMessage>(player);
                Press(Shown<CityHallLevelUpView>(), "CloseButton");
                Touches.Tap(Track(kLevelLockedTrack).transform.Find("CTARawGoodsUnlock(Clone)").gameObject);
                Assert.Equal(kLevelLockedTrack, Received<UnlockGlobalCraftSlotChangeEventMessage>(player, 2)[1].craftQueueId);
            }, content =>
            {
                // The city hall's next level asks for no population.
                var levels = content.Get<CityHallLevelDictionaryMessage>("CityHallLevelList");
                ((CityHallLevelMessage)levels.data[2]).requiredPopulation = 0;
                content.Set("CityHallLevelList", levels);
            });
        }

        // Job 27: the fourth track, which needs city hall level 2 (the user's is 1), tapped shows the level it needs, and
        // closes with its selection.
        [Fact]
        public void Job27_TheLevelLockedTrackTappedShowsTheLevelItNeeds()
        {
            PlayerStart.Run(player =>
            {
                Tap(Track(kLevelLockedTrack).gameObject);
                RawGoodsLockedSliderView locked = Shown<RawGoodsLockedSliderView>();

                Assert.Equal(("Track 4", "2"), (Text(locked, "_nameText"), Text(locked, "_levelText")));
                Assert.Empty(Exceptions(Deselect));
                Assert.Null(Shown<RawGoodsLockedSliderView>());
            });
        }

        /// <summary>
        /// The goods' cells of the storage the HUD's storage button opens.
        /// </summary>
        static StorageCollectionItemView[] StoredGoods()
        {
            PressHUD("CraftingStorageButton");
            return Shown<StorageView>().GetComponentsInChildren<StorageCollectionItemView>();
        }

        // Job 28: the barn (7 goods of its 10) offers no discard; a plank crafted, sped up and collected in the sawmill
        // brings it to eight tenths, where its goods can be discarded: the discard of the first (the most held) asks
        // first, then throws them away.
        [Fact]
        public void Job28_AGoodIsDiscardedFromTheStorageAPlankFilledToItsThreshold()
        {
            PlayerStart.Run(player =>
            {
                Assert.DoesNotContain(StoredGoods(), cell => cell.transform.Find("_removeButton").gameObject.activeInHierarchy);
                Assert.DoesNotContain(Shown<StorageView>().GetComponentsInChildren<StorageCollectionItemView>(),
                    cell => cell.transform.Find("_worldEventBadge/_worldEventBadgeImage").gameObject.activeInHierarchy);
                Press(Shown<StorageView>(), "CloseButton");
                Tap(Sawmill);
                CraftingView crafts = Shown<CraftingView>();
                Drag(crafts.GetComponentInChildren<CraftingItemView>().GetComponentInChildren<DragUIObject>(), crafts.transform.Find("_craftQueueView"));
                Press(QueueSlots[0], "_activeView/SpeedUpButton");
                Received<StoreGlobalCraftChangeEventMessage>(player);
                Deselect();

                StorageCollectionItemView goods = StoredGoods()[0];
                string held = goods.GetComponentInChildren<FontController>().text;
                Press(goods, "_removeButton");
                Press(Shown<StorageDiscardView>(), "DiscardButton");

                DiscardStoredItemChangeEventMessage discarded = Received<DiscardStoredItemChangeEventMessage>(player).Single();
                Assert.Equal(held, discarded.quantity.ToString());
                Assert.Null(Shown<StorageDiscardView>());
            });
        }

        // Job 29: the barn's next level needs two nails; its buy all buys them with gems and upgrades it.
        [Fact]
        public void Job29_TheStoragesBuyAllBuysItsNailsAndUpgradesIt()
        {
            PlayerStart.Run(player =>
            {
                PressHUD("CraftingStorageButton");
                Press(Shown<StorageView>(), "_buyAllButton");
                Assert.False(Shown<StorageView>().transform.Find("_buyAllButton/_buyAllText").gameObject.activeInHierarchy);

                BuyAllItemsChangeEventMessage bought = Received<BuyAllItemsChangeEventMessage>(player).Single();
                Assert.Equal(new[] { kNails }, bought.itemIds);
                Assert.Equal(new[] { 2 }, bought.quantities);
                UpgradeCellChangeEventMessage upgraded = Received<UpgradeCellChangeEventMessage>(player).Single();
                Assert.Equal(kBarnCell, upgraded.cellChangeEventMessage.cellId);
                Assert.Equal(kBigBarn, upgraded.newItemId);
            });
        }

        // Job 29: the barn's buy all names the big barn it buys the nails for.
        [Fact]
        public void Job29_TheStoragesBuyAllNamesTheBarnItUpgradesTo()
        {
            PlayerStart.Run(player =>
            {
                PressHUD("CraftingStorageButton");
                Press(Shown<StorageView>(), "_buyAllButton");
                Assert.Equal(kBigBarn, Received<BuyAllItemsChangeEventMessage>(player).Single().targetItemId);
            });
        }

        // Job 29: the barn, full, has no room for the plank finished in the sawmill: its pickup tapped shows the slider
        // that says so.
        [Fact]
        public void Job29_AFullBarnsSliderShowsWhenAPlankIsCollected()
        {
            PlayerStart.Run(player =>
            {
                Tap(Object.FindObjectOfType<CraftDooberView>().gameObject);

                Assert.NotNull(Shown<StorageFullView>());
                Assert.Empty(player.Server.ReceivedChangeEvents.OfType<StoreGlobalCraftChangeEventMessage>());
            }, content =>
            {
                Queue(content, kSawmillQueue, kPlank, -1000);
                var board = content.Get<BoardMessage>("Board");
                board.userItems.data[kShovel].count = 4;
                content.Set("Board", board);
            });
        }

        // Job 29: the warehouse tapped opens its dialog; its upgrade makes it the big warehouse.
        [Fact]
        public void Job29_TheTappedWarehousesUpgradeUpgradesIt()
        {
            PlayerStart.Run(player =>
            {
                Tap(Object.FindObjectsOfType<AppCell>().Single(cell => cell.CellId == kWarehouseCell).gameObject);
                Press(Shown<RawGoodsStorageView>(), "_upgradeButton");
                Assert.False(Shown<RawGoodsStorageView>().transform.Find("_upgradeView/_levelRequirementText").gameObject.activeInHierarchy);

                UpgradeCellChangeEventMessage upgraded = Received<UpgradeCellChangeEventMessage>(player).Single();
                Assert.Equal((kWarehouseCell, kBigWarehouse), (upgraded.cellChangeEventMessage.cellId, upgraded.newItemId));
            });
        }

        static GameObject Sign(int expansion)
        {
            return Object.FindObjectsOfType<AppExpansionSignBehaviour>().Single(sign => sign.ExpansionId == expansion).gameObject;
        }

        static GameObject ExpansionSign
        {
            get { return Sign(kExpansion); }
        }

        // Job 14: the expansion sign tapped opens its slider; expand (its quest complete) adds the expansion and starts its
        // timer.
        [Fact]
        public void Job14_TheTappedExpansionSignsExpandStartsItsTimer()
        {
            PlayerStart.Run(player =>
            {
                Tap(ExpansionSign);
                Press(Shown<AppExpansionView>(), "_unlockedView/_expandNowView/ExpandButton");

                AddExpansionChangeEventMessage added = Received<AddExpansionChangeEventMessage>(player).Single();
                Assert.Equal(kExpansion, added.expansionId);
                Assert.True(ExpansionSign.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Expanding"));
                Deselect();
            });
        }

        // Job 15: the north expansion's sign tapped opens its slider; buy all buys the two nails and two wheat its quest
        // asks beyond what there is, with gems; then nothing is missing (buy all can't be pressed) and expand adds it. A
        // good held many times is not locked: with ten wheat (more than it asks), buy all buys the nails.
        [Fact]
        public void Job15_TheNorthExpansionsMissingPartsAreBoughtAndItExpands()
        {
            PlayerStart.Run(player =>
            {
                Tap(Sign(kNorthExpansion));
                AppExpansionView slider = Shown<AppExpansionView>();
                Press(slider, "_unlockedView/_buyAllView/_buyAllButton");
                Press(slider, "_unlockedView/_buyAllView/_buyAllButton");
                Assert.False(slider.transform.Find("_unlockedView/_buyAllView/_buyAllCostText").gameObject.activeInHierarchy);
                Press(slider, "_unlockedView/_expandNowView/ExpandButton");

                Assert.Equal(kNorthExpansion, Received<AddExpansionChangeEventMessage>(player).Single().expansionId);
                BuyAllItemsChangeEventMessage bought = Received<BuyAllItemsChangeEventMessage>(player).Single();
                Assert.Equal(kNorthExpansion, bought.targetItemId);
                Assert.Equal(new[] { kNails, kWheat }, bought.itemIds);
                Assert.Equal(new[] { 2, 2 }, bought.quantities);
                Deselect();
            });
            PlayerStart.Run(player =>
            {
                Tap(Sign(kNorthExpansion));
                Press(Shown<AppExpansionView>(), "_unlockedView/_buyAllView/_buyAllButton");

                Assert.Equal(new[] { kNails }, Received<BuyAllItemsChangeEventMessage>(player).Single().itemIds);
                Deselect();
            }, content =>
            {
                var board = content.Get<BoardMessage>("Board");
                board.userItems.data[kWheat].count = 10;
                content.Set("Board", board);
            });
        }

        // Job 16: the expanding sign tapped opens its timer's slider; speed up finishes the expansion.
        [Fact]
        public void Job16_TheExpandingSignsSpeedUpFinishesIt()
        {
            PlayerStart.Run(player =>
            {
                Tap(ExpansionSign);
                Press(Shown<AppExpansionView>(), "_unlockedView/_expandNowView/ExpandButton");
                Received<AddExpansionChangeEventMessage>(player);
                Tap(ExpansionSign);
                Press(Shown<AppExpansionProgressView>(), "_speedUpButton");

                Assert.Equal(kExpansion, Received<FertilizeExpansionChangeEventMessage>(player).Single().expansionId);
                Assert.Equal(kExpansion, Received<ClickToFinishExpansionChangeEventMessage>(player).Single().expansionId);
                Deselect();

                // The north sign, hidden while the first expanded, tapped and let go leaves the board taking taps: the
                // north's parts are bought, and it expands and is sped up.
                Tap(Sign(kNorthExpansion));
                Deselect();
                Tap(Sign(kNorthExpansion));
                Press(Shown<AppExpansionView>(), "_unlockedView/_buyAllView/_buyAllButton");
                Press(Shown<AppExpansionView>(), "_unlockedView/_expandNowView/ExpandButton");
                Tap(Sign(kNorthExpansion));
                Press(Shown<AppExpansionProgressView>(), "_speedUpButton");
                Assert.Equal(kNorthExpansion, Received<ClickToFinishExpansionChangeEventMessage>(player, 2)[1].expansionId);
                Deselect();
            });
        }
    }
}
