/*
 * Exercises craft queues, train deliveries, slot unlocks and storage upgrades on a city built by
 * LoadCity. Each refused action must leave coins, gems, storage and the change event queue
 * untouched, and each allowed one must queue the expected event. Item, Storage and Upgrade build
 * catalogue entries. LoadCity loads them into GameData together with crafts, queue definitions,
 * the user's queue state and the station's pooled track objects, then opens the board. Behaviour,
 * Track and BakeryQueue reach live state by cell or queue id, and Queued decodes queued events of
 * one type without taking them off the queue.
 */
using System.Linq;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.AppConstants;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using Belsavel.Crafting;
using Belsavel.Currency;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.GlobalCraftQueue;
using Belsavel.Items;
using Belsavel.UserStat;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// Jobs 18-29: crafting and craft queues, raw goods and storage.
    /// </summary>
    [Collection("Unity engine")]
    public class JobsCraftingTests
    {
        // Items
        const int kFlour = 101;
        const int kNails = 102;
        const int kBrick = 103;
        const int kBread = 201;
        const int kSilo = 301;
        const int kBigSilo = 302;
        const int kBarn = 311;
        const int kBakery = 601;
        const int kBigBakery = 602;
        const int kStation = 801;
        /// <summary>
        /// The category number of raw goods. It also forms the "20-0" key that sends flour to the
        /// barn.
        /// </summary>
        const int kRawGoodsCategory = 20;
        // Crafts, their queues, the station's tracks (entity and queue ids alike)
        const int kBreadCraft = 11;
        const int kFlourTrain = 21;
        const int kBakeryQueue = 5;
        const int kFirstTrack = 61;
        /// <summary>
        /// The station's tracks are 61 to 63; the last one starts with no open slot.
        /// </summary>
        const int kLockedTrack = 63;
        // Cells
        const ulong kSiloCell = 1;
        const ulong kBarnCell = 2;
        const ulong kBakeryCell = 3;
        const ulong kStationCell = 5;

        /// <summary>
        /// Every catalogue item is 2 by 2, with its behaviours given by their full type names.
        /// </summary>
        static AppItemMessage Item(int itemId, int category = 0, int subCategory = 0, params System.Type[] behaviours)
        {
            AppItemMessage item = GameBoard.Item(itemId, (AppItem.ItemCategory)category, 2, 2, subCategory: subCategory);
            item.cellboardItem.behaviours = behaviours.Select(behaviour => behaviour.FullName).ToArray();
            return item;
        }

        static AppItemMessage Storage(int itemId, int storageType, int capacity, System.Type behaviour)
        {
            AppItemMessage item = Item(itemId, (int)AppItem.ItemCategory.Storage, storageType, behaviour);
            item.cellboardItem.storage = new StorageItemMessage();
            item.cellboardItem.storage.capacity = capacity;
            return item;
        }

        /// <summary>
        /// The next level of an item, built from parts.
        /// </summary>
        static AppItemMessage Upgrade(AppItemMessage item, int level, params ItemPartMessage[] parts)
        {
            // The upgrade takes the next id, so silo 301 becomes 302 and bakery 601 becomes 602,
            // which matches kBigSilo and kBigBakery.
            AppItemMessage next = Item(item.baseItem.itemId + 1, item.cellboardItem.category, item.cellboardItem.subCategory);
            next.cellboardItem.behaviours = item.cellboardItem.behaviours;
            next.cellboardItem.requirementItemId = item.baseItem.itemId;
            next.cellboardItem.parts = parts;
            // Items without storage, such as the bakery, get no storage at the next level either.
            next.cellboardItem.storage = item.cellboardItem.storage == null ? null : new StorageItemMessage();
            if (next.cellboardItem.storage != null)
            {
                // Capacity scales with the level: the silo's 10 at level 2 becomes 20.
                next.cellboardItem.storage.capacity = item.cellboardItem.storage.capacity * level;
            }
            return next;
        }

        /// <summary>
        /// A city of level 5 with a silo for ten goods and a barn for ten raw goods, the 20 gems and
        /// 100 coins of its player, five flour in the barn and a brick in the silo, and a bakery
        /// whose queue (two of three slots open) bakes a loaf from two flour in a minute, with the
        /// crafts given running for 30 seconds. The silo grows to 20 with two nails, the bakery to
        /// its next level with a brick. A train station brings flour on two open tracks. The city
        /// board is open.
        /// </summary>
        static void LoadCity(params UserGlobalCraftStateMessage[] queued)
        {
            AppUserInfoMessage user = GameData.User(1, 5);
            user._baseUserInfoMessage.cash = 100;
            user._baseUserInfoMessage.favorAmount = 20;
            user.userGlobalCityHallInfo = new UserGlobalCityHallInfoMessage();
            user.userGlobalCityHallInfo.cityHallLevelId = 1;

            AppItemMessage flour = Item(kFlour, kRawGoodsCategory);
            // favorCost is the gem price of a good. Two nails at 4 gems each cost 8, one more than
            // the 7 that the silo test leaves.
            flour.cellboardItem.favorCost = 3;
            AppItemMessage nails = Item(kNails);
            nails.cellboardItem.favorCost = 4;
            AppItemMessage silo = Storage(kSilo, AppItem.ITEM_SUBCATEGORY_STORAGE_MATERIAL, 10, typeof(AppStorageCellBehaviour));
            var twoNails = new ItemPartMessage();
            twoNails.partId = kNails;
            twoNails.quantity = 2;
            var brick = new ItemPartMessage();
            brick.partId = kBrick;
            brick.quantity = 1;
            AppItemMessage bakery = Item(kBakery, (int)AppItem.ItemCategory.Industry, 0, typeof(IndustryCellBehaviour));
            var items = new AppItemListMessage();
            items.values = new[] { flour, nails, Item(kBrick), Item(kBread), silo, Upgrade(silo, 2, twoNails),
                                   Storage(kBarn, AppItem.ITEM_SUBCATEGORY_STORAGE_BASEGOODS, 10, typeof(RawGoodsStorageCellBehaviour)),
                                   bakery, Upgrade(bakery, 2, brick),
                                   Item(kStation, (int)AppItem.ItemCategory.BaseGoodsProducer, 1, typeof(MultiEntityItem), typeof(RawGoodsProducerCellBehaviour)) };
            // The train station's three tracks, each a queue of one slot for trains of flour; the
            // third opens for five gems.
            var entities = new EntityDictionaryMessage();
            // Last() is the station, the final entry of the list above, which receives the three
            // track entities.
            items.values.Last().cellboardItem.entities = new EntityMessage[3];
            for (int i = 0; i < 3; i++)
            {
                var entity = new EntityMessage();
                entity.entityId = kFirstTrack + i;
                entity.archetypePrefabName = "TrainTrack";
                items.values.Last().cellboardItem.entities[i] = entity;
                var appEntity = new AppEntityMessage();
                appEntity._baseEntity = entity;
                appEntity.globalCraftQueueId = kFirstTrack + i;
                appEntity.name = "Track " + (i + 1);
                entities.data[entity.entityId] = appEntity;
            }
            // Raw goods go to the barn, everything else to the silo.
            var storageTypes = new StringToIntDictionaryMessage();
            storageTypes.data["Default"] = AppItem.ITEM_SUBCATEGORY_STORAGE_MATERIAL;
            // Storage type keys take the form category-subcategory. Flour, with category 20 and
            // subcategory 0, matches "20-0", and any other item falls back to Default.
            storageTypes.data[kRawGoodsCategory + "-0"] = AppItem.ITEM_SUBCATEGORY_STORAGE_BASEGOODS;

            var bread = new AppCraftMessage();
            bread._baseCraft = new CraftMessage();
            bread._baseCraft.craftId = kBreadCraft;
            bread._baseCraft.name = "Bread";
            bread._baseCraft.minLevel = 1;
            // Maturity 60 is the minute a loaf takes. fertilizeCost 12 is the gem price to speed
            // it up.
            bread._baseCraft.maturity = 60;
            bread._baseCraft.fertilizeCost = 12;
            bread._baseCraft.product = new CraftProductMessage();
            bread._baseCraft.product.itemId = kBread;
            bread._baseCraft.product.quantity = 1;
            var twoFlour = new CraftPartMessage();
            twoFlour.itemId = kFlour;
            twoFlour.quantity = 2;
            bread._baseCraft.parts.Add(twoFlour);
            // A train brings three flour for ten coins in two minutes.
            var train = new AppCraftMessage();
            train._baseCraft = new CraftMessage();
            train._baseCraft.craftId = kFlourTrain;
            train._baseCraft.name = "Flour";
            train._baseCraft.minLevel = 1;
            train._baseCraft.maturity = 120;
            train._baseCraft.fertilizeCost = 20;
            // Each train costs 10 coins, one more than the 9 that the train test leaves.
            train._baseCraft.cost = 10;
            train._baseCraft.product = new CraftProductMessage();
            train._baseCraft.product.itemId = kFlour;
            train._baseCraft.product.quantity = 3;
            var crafts = new CraftDictionaryMessage();
            crafts.data[kBreadCraft] = bread;
            crafts.data[kFlourTrain] = train;

            var queue = new AppGlobalCraftQueueMessage();
            queue._baseMessage = new GlobalCraftQueueMessage();
            queue._baseMessage.id = kBakeryQueue;
            queue._baseMessage.name = "Bakery";
            queue._baseMessage.crafts = new[] { kBreadCraft };
            queue._baseMessage.maxQueueSlots = 3;
            // Two of the 3 slots are open at first. The third costs 8 gems, one more than the 7
            // that the slot test leaves.
            queue._baseMessage.initialQueueSlots = 2;
            queue._baseMessage.queueSlotUnlockCost = new CostMessage();
            queue._baseMessage.queueSlotUnlockCost.favorCost = 8;
            var queues = new GlobalCraftQueueDictionaryMessage();
            queues.data[kBakeryQueue] = queue;
            for (int track = kFirstTrack; track <= kLockedTrack; track++)
            {
                var trackQueue = new AppGlobalCraftQueueMessage();
                trackQueue._baseMessage = new GlobalCraftQueueMessage();
                trackQueue._baseMessage.id = track;
                trackQueue._baseMessage.category = (int)AppItem.ItemCategory.BaseGoodsProducer;
                trackQueue._baseMessage.crafts = new[] { kFlourTrain };
                trackQueue._baseMessage.maxQueueSlots = 1;
                // Track 63 starts with no open slot and unlocks its one slot for 5 gems. The other
                // tracks start with theirs open.
                trackQueue._baseMessage.initialQueueSlots = track == kLockedTrack ? 0 : 1;
                trackQueue._baseMessage.queueSlotUnlockCost = new CostMessage();
                trackQueue._baseMessage.queueSlotUnlockCost.favorCost = 5;
                trackQueue.requiredCityHallLevel = 1;
                queues.data[track] = trackQueue;
            }

            var userQueue = new UserGlobalCraftQueueMessage();
            userQueue.craftQueueId = kBakeryQueue;
            userQueue.unlockedSlots = 2;
            userQueue.queueCrafts.AddRange(queued);
            // Tests age the queue by moving this start time further back.
            userQueue.startTime = TimeUtils.Now - 30;
            var userQueues = new UserGlobalCraftQueueDictionaryMessage();
            userQueues.data[kBakeryQueue] = userQueue;

            BoardMessage board = GameBoard.Board(10, 10, GameBoard.Cell(kSiloCell, kSilo, 0, 0), GameBoard.Cell(kBarnCell, kBarn, 3, 0),
                                                 GameBoard.Cell(kBakeryCell, kBakery, 6, 0),
                                                 GameBoard.Cell(kStationCell, kStation, 3, 3));
            board.userItems = new UserItemDictionaryMessage();
            board.userItems.data[kFlour] = new UserItemMessage(kFlour, 5);
            // Flour is a raw good and goes to the barn. The brick counts against the silo, and it
            // is the part the bakery's upgrade needs.
            board.userItems.data[kBrick] = new UserItemMessage(kBrick, 1);

            var constants = new AppConstantsMessage();
            constants.sharedConstants = new SharedConstantsMessage();
            constants.sharedConstants.deviceTier = AssetQuality.Low;
            // The station's road, where the city's roads join, is on tile (3, 5).
            var stationData = new TrainStationDataMessage();
            stationData.roadPosition = new Vector3Message { x = 3f, y = 0f, z = 5f };
            stationData.colliderCenter = new Vector3Message();
            stationData.colliderSize = new Vector3Message();
            constants.trainStationDataPerBoard = new TrainStationDataDictionaryMessage();
            // Station data is keyed by 1, the only board entry given.
            constants.trainStationDataPerBoard.data[1] = stationData;

            GameData.Load(("UserInfo", user), ("AppConstants", constants), ("Items", items), ("Crafts", crafts),
                          ("GlobalCraftQueues", queues), ("UserGlobalCraftQueues", userQueues), ("BoardStorageTypeMap", storageTypes),
                          ("ItemLoot", new AppItemLootDictionaryMessage()), ("UserStats", new SharedUserStatDictionaryMessage()), ("Entities", entities),
                          ("Board", board));
            // The assets the station's art and its tracks load.
            EngineResources.Register("RawGoodsEntityStateMachine", () => new RuntimeAnimatorController());
            Views.Prefab("item_" + kStation);
            // Three inactive TrainTrack objects go into the pool under the archetype name that
            // each track entity asks for, one per track.
            for (int i = 0; i < 3; i++)
            {
                var track = new GameObject("TrainTrack");
                track.SetActive(false);
                track.AddComponent<RawGoodsProducerEntityBehaviour>();
                ObjectPoolFactory.GetObjectPool().AddObject(track, "TrainTrack", 3);
            }
            GameBoard.Open();
        }

        static RawGoodsProducerEntityBehaviour Track(int entityId)
        {
            // A frame runs before EntityMap is read. The track entity's behaviour is then found by
            // its entity id.
            EngineLoop.RunFrame();
            return Behaviour<MultiEntityItem>(kStationCell).EntityMap[entityId].GetComponent<RawGoodsProducerEntityBehaviour>();
        }

        static UserGlobalCraftQueueMessage TrackQueue(int track)
        {
            return UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(track);
        }

        static T Behaviour<T>(ulong cellId) where T : Component
        {
            return Belsavel.CellBoard.Cell.GetCellWithCellId(cellId).GetComponent<T>();
        }

        static UserGlobalCraftStateMessage Bread()
        {
            return new UserGlobalCraftStateMessage(kBreadCraft);
        }

        static IGlobalCraftQueueManager Queues
        {
            get { return GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager(); }
        }

        /// <summary>
        /// The queued change events of the message type, as they are sent.
        /// </summary>
        static T[] Queued<T>() where T : ProtobufMessage
        {
            // Events are matched by a serialization key equal to the message type's full name,
            // then serialized and deserialized into a typed copy. The queue is only read, so this
            // can be called more than once.
            return GameData.ChangeEvents.ChangeEvents.Where(e => e.GetSerializationKey() == typeof(T).FullName)
                                                     .Select(e => ProtobufMessage.Deserialize<T>(e.Serialize())).ToArray();
        }

        static UserGlobalCraftQueueMessage BakeryQueue
        {
            get { return UserGlobalCraftQueueList.Instance.LoadByCraftQueueId(kBakeryQueue); }
        }

        [Fact]
        public void ALoafWaitsInTheQueueWhileTheSiloIsFullUnlessItWasSpedUp()
        {
            UserGlobalCraftStateMessage spedUp = Bread();
            // The second loaf is marked as sped up; at 90 seconds the first loaf is done as well.
            spedUp.state = UserGlobalCraftState.Fertilized;
            LoadCity(Bread(), spedUp);
            BakeryQueue.startTime = TimeUtils.Now - 90;
            // The silo holds ten goods: 9 bread plus the brick fills it.
            Assert.True(BoardStorageManager.Instance.StoreBoardItem(kBread, 9));

            // The player taps the finished loaf's pickup over the bakery.
            new CraftDooberViewController(new GameObject("Bakery").transform, kBreadCraft, kBakeryQueue).DooberTapped();
            // The tap on a full silo queues no event and leaves both loaves in the queue.
            Assert.Empty(GameData.ChangeEvents.ChangeEvents);
            Assert.Equal(2, BakeryQueue.queueCrafts.Count);

            // Slot 1, the sped-up loaf, is stored even though the silo is full, and bread goes
            // from 9 to 10.
            Assert.True(Queues.StoreGlobalCraft(kBakeryQueue, 1));
            Assert.Equal(1, Queued<StoreGlobalCraftChangeEventMessage>().Single().slotIndex);
            Assert.Equal(10, BoardStorageManager.Instance.GetNumberInStorage(kBread));
        }

        [Fact]
        public void ACraftIsRefusedWithoutItsPartsOrAFreeSlotAndFinishedCraftsFreeTheirSlots()
        {
            LoadCity(Bread(), Bread());

            // Both open slots are busy.
            Assert.False(Queues.EnqueueGlobalCraft(kBakeryQueue, kBreadCraft));
            // Once the first loaf is done its slot counts as free.
            BakeryQueue.startTime = TimeUtils.Now - 61;
            // 61 seconds back is one second past the loaf's 60 second maturity.
            Assert.True(Queues.EnqueueGlobalCraft(kBakeryQueue, kBreadCraft));
            // One flour is left, the next loaf needs two.
            BoardStorageManager.Instance.UnstoreItem(kFlour, 2);
            // Moving the clock far back finishes every queued loaf, so slots are free and only the
            // flour is missing.
            BakeryQueue.startTime = TimeUtils.Now - 1000;
            Assert.False(Queues.EnqueueGlobalCraft(kBakeryQueue, kBreadCraft));

            Assert.Single(Queued<EnqueueGlobalCraftChangeEventMessage>());
            // 5 flour, less 2 for the one accepted loaf and 2 unstored, leaves 1; the refused loaf
            // took none.
            Assert.Equal(1, BoardStorageManager.Instance.GetNumberInStorage(kFlour));
        }

        [Fact]
        public void AnUnfinishedCraftCannotBeCollectedNorAFinishedOneSpedUp()
        {
            LoadCity(Bread());

            // The loaf in slot 0 has run 30 of its 60 seconds, so it cannot be collected.
            Assert.False(Queues.StoreGlobalCraft(kBakeryQueue, 0));
            BakeryQueue.startTime = TimeUtils.Now - 90;
            // At 90 seconds it is already done, so speeding it up is refused and no gems are
            // spent.
            Assert.False(Queues.FertilizeGlobalCraft(kBakeryQueue, 0));

            Assert.Empty(GameData.ChangeEvents.ChangeEvents);
            Assert.Equal(20, UserInfo.Instance.FavorAmount);
            Assert.Single(BakeryQueue.queueCrafts);
        }

        [Fact]
        public void ASlotUnlockIsRefusedWhenGemsAreShortOrEverySlotIsOpen()
        {
            LoadCity();
            // 7 gems is one short of the 8 the third slot costs.
            UserInfo.Instance.FavorAmount = 7;
            // The player taps the purchasable slot in the bakery's dialog: it offers gems instead.
            new CraftingQueueSlotViewController(new GameObject("Slot"), null, QueueSlotState.Purchasable, kBakeryQueue, false, false,
                                                new CraftingViewController()).OnPurchaseTapped();
            Assert.Equal(2, BakeryQueue.unlockedSlots);

            UserInfo.Instance.FavorAmount = 20;
            // With all 3 of 3 slots open there is no next slot, even with enough gems.
            BakeryQueue.unlockedSlots = 3;
            Assert.False(Queues.UnlockNextSlot(kBakeryQueue));

            Assert.Empty(GameData.ChangeEvents.ChangeEvents);
            Assert.Equal(20, UserInfo.Instance.FavorAmount);
        }

        [Fact]
        public void ATrainIsNotOrderedWhenCoinsAreShort()
        {
            LoadCity();
            // 9 coins is one short of the 10 a flour train costs.
            UserInfo.Instance.Cash = 9;
            var trains = new RawGoodsViewController();
            trains.Configure(Track(kFirstTrack));

            Assert.False(trains.BeginDelivery(kFlourTrain));

            Assert.Empty(GameData.ChangeEvents.ChangeEvents);
            Assert.Equal(9, UserInfo.Instance.Cash);
            // The track stays idle, so no train was started.
            Assert.True(Track(kFirstTrack).Model.IsIdle);
        }

        [Fact]
        public void TheSiloDialogOffersGemsInsteadWhenTheyAreShortForTheNails()
        {
            LoadCity();
            // 7 gems is one short of the 8 that two nails cost.
            UserInfo.Instance.FavorAmount = 7;

            new StorageViewController(Behaviour<AppStorageCellBehaviour>(kSiloCell)).OnBuyAllTapped();

            Assert.Empty(GameData.ChangeEvents.ChangeEvents);
            // The silo is still item 301, not upgraded to 302.
            Assert.Equal(kSilo, Belsavel.CellBoard.Cell.GetCellWithCellId(kSiloCell).ItemId);
            Assert.Equal(7, UserInfo.Instance.FavorAmount);
        }
    }
}
