using System;
using System.Linq;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.AppConstants;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Events;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.Game.Items;
using Belsavel.Game.WorldEvent;
using Belsavel.Items;
using Belsavel.Items.ChangeEvents;
using Belsavel.Loot;
using Belsavel.UI;
using Belsavel.UserStat;
using Belsavel.WorldEvent;
using Belsavel.WorldEvent.ChangeEvents;
using UnityEngine;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// Jobs 48-60: the world event, citizens, loot, rewards, scheduled grants, quests and tutorials,
    /// hints and item sources.
    /// </summary>
    [Collection("Unity engine")]
    public class JobsQuestsTests : IDisposable
    {
        const int kEventItemId = 501;
        const int kPrizeItemId = 601;

        static AppItemMessage Item(int id, string name)
        {
            var item = new AppItemMessage();
            item.baseItem = new ItemMessage();
            item.baseItem.itemId = id;
            item.baseItem.name = name;
            item.cellboardItem = new CellBoardItemMessage();
            item.cellboardItem.itemId = id;
            item.cellboardItem.rewardItem = new RewardItemMessage();
            return item;
        }

        static AppUserInfoMessage User(int level, int favor = 0, int cityHallLevel = 1)
        {
            AppUserInfoMessage user = GameData.User(1, level);
            user._baseUserInfoMessage.favorAmount = favor;
            user.userGlobalCityHallInfo = new UserGlobalCityHallInfoMessage();
            user.userGlobalCityHallInfo.cityHallLevelId = cityHallLevel;
            return user;
        }

        static AppItemListMessage Items(params AppItemMessage[] items)
        {
            var list = new AppItemListMessage();
            list.values = items;
            return list;
        }

        static BoardMessage Board()
        {
            var board = new BoardMessage();
            board.userItems = new UserItemDictionaryMessage();
            return board;
        }

        /// <summary>
        /// An event running now, on the event item, with prizes of 1 and then 2 of the prize item at
        /// 5 and 10 event items.
        /// </summary>
        static WorldEventMessage WorldEvent(int minLevel = 1)
        {
            var worldEvent = new WorldEventMessage();
            worldEvent.id = 7;
            worldEvent.itemId = kEventItemId;
            worldEvent.minLevel = minLevel;
            worldEvent.startTime = TimeUtils.Now - 100;
            worldEvent.endAccumulationTime = TimeUtils.Now + 1000;
            worldEvent.endRewardTime = TimeUtils.Now + 2000;
            worldEvent.userThresholds = new[] { 5, 10 };
            worldEvent.userRewards = new[] { new WorldEventItemRewardMessage(kPrizeItemId, 1, false), new WorldEventItemRewardMessage(kPrizeItemId, 2, false) };
            worldEvent.instantCompleteFavorSchedule = new[] { 20, 40 };
            return worldEvent;
        }

        static UserWorldEventMessage UserWorldEvent(int userCount, params WorldEventItemRewardMessage[] completedRewards)
        {
            var userWorldEvent = new UserWorldEventMessage();
            userWorldEvent.userCount = userCount;
            userWorldEvent.completedUserRewards = completedRewards;
            return userWorldEvent;
        }

        static void LoadWorldEvent(AppUserInfoMessage user, WorldEventMessage worldEvent, UserWorldEventMessage userWorldEvent)
        {
            var constants = new AppConstantsMessage();
            constants.homeFavorButtonMinLevel = 1;
            GameData.Load(("UserInfo", user), ("AppConstants", constants), ("Items", Items(Item(kEventItemId, "Pumpkin"), Item(kPrizeItemId, "Scarecrow"))),
                ("Board", Board()), ("ActiveWorldEvent", worldEvent), ("UserWorldEvent", userWorldEvent));
            // The game scene's canvas, where the event dialog puts its views.
            new GameObject(ViewManagerRegistry.MainViewManagerName).AddComponent<ViewManager>();
        }

        /// <summary>
        /// The world event manager listens to item gains for as long as the process runs; the one a
        /// test loaded stops listening when the test ends.
        /// </summary>
        public void Dispose()
        {
            ((WorldEventManager)WorldEventManagerFactory.GetWorldEventManager()).DetachFromEvents();
        }

        [Fact]
        public void GainingEventItemsPastAThresholdGrantsItsPrize()
        {
            LoadWorldEvent(GameData.User(1, 5), WorldEvent(), UserWorldEvent(3));
            IAppWorldEventManager worldEvent = AppWorldEventManagerFactory.GetAppWorldEventManager();
            int rewardsReceived = 0;
            worldEvent.OnRewardReceived += () => rewardsReceived++;

            // What collecting crafted goods (GlobalCraftQueueManager) broadcasts.
            EventManager.Broadcast(new GainItemEvent(kEventItemId, 4));

            Assert.Equal(7, worldEvent.CurrentProgress);
            Assert.Equal(1, worldEvent.CurrentThresholdIndex);
            var prize = Assert.IsType<ReceiveWorldEventPrizeChangeEventMessage>(Assert.Single(GameData.ChangeEvents.ChangeEvents));
            Assert.Equal((7, 5, 7, kPrizeItemId, 1, false), (prize.worldEventId, prize.threshold, prize.userCount, prize.itemReward.itemId, prize.itemReward.itemQuantity, prize.forCommunity));
            Assert.Equal(1, BoardStorageManager.Instance.GetNumberInStorage(kPrizeItemId));
            Assert.Equal(1, rewardsReceived);
            Assert.True(new AppOpenWorldEventViewController().Perform(new string[0]));
        }

        [Fact]
        public void AnEventCountsNoGainsBelowItsLevelAndGrantsNoPrizeTwice()
        {
            LoadWorldEvent(GameData.User(1, 5), WorldEvent(minLevel: 6), UserWorldEvent(3));
            IAppWorldEventManager worldEvent = AppWorldEventManagerFactory.GetAppWorldEventManager();
            EventManager.Broadcast(new GainItemEvent(kEventItemId, 4));
            Assert.False(worldEvent.IsActive);
            Assert.Equal(3, worldEvent.CurrentProgress);
            Assert.False(new AppOpenWorldEventViewController().Perform(new string[0]));
            ((WorldEventManager)WorldEventManagerFactory.GetWorldEventManager()).DetachFromEvents();

            // The first prize was already granted: crossing its threshold again grants nothing.
            LoadWorldEvent(GameData.User(1, 5), WorldEvent(), UserWorldEvent(3, new WorldEventItemRewardMessage(kPrizeItemId, 1, false)));
            EventManager.Broadcast(new GainItemEvent(kEventItemId, 4));
            Assert.Equal(7, AppWorldEventManagerFactory.GetAppWorldEventManager().CurrentProgress);
            Assert.True(GameData.ChangeEvents.ChangeEvents.IsEmpty);
            Assert.Equal(0, BoardStorageManager.Instance.GetNumberInStorage(kPrizeItemId));
        }

        [Fact]
        public void BuyingTheNextThresholdSpendsItsShareOfTheScheduleAndGrantsThePrize()
        {
            AppUserInfoMessage user = GameData.User(1, 5);
            user._baseUserInfoMessage.favorAmount = 100;
            LoadWorldEvent(user, WorldEvent(), UserWorldEvent(3));

            new WorldEventViewController().HandleBuyThresholdPressed();

            // 2 of the 5 items of the first tier are missing: ceil(2 * 20 / 5) = 8 gems.
            IChangeEvent[] queued = GameData.ChangeEvents.ChangeEvents.ToArray();
            var purchase = Assert.IsType<BuyWorldEventResourceChangeEventMessage>(queued[0]);
            Assert.Equal((7, kEventItemId, 2, 5, 8, true), (purchase.worldEventId, purchase.itemQuantity.itemId, purchase.itemQuantity.quantity, purchase.threshold, purchase.favorCost, purchase.isBuyThreshold));
            Assert.IsType<ReceiveWorldEventPrizeChangeEventMessage>(queued[1]);
            Assert.Equal(92, UserInfo.Instance.FavorAmount);
            Assert.Equal(5, AppWorldEventManagerFactory.GetAppWorldEventManager().CurrentProgress);
            Assert.Equal(2, BoardStorageManager.Instance.GetNumberInStorage(kEventItemId));
        }

        [Fact]
        public void AThresholdThePlayerCannotAffordIsNotBought()
        {
            AppUserInfoMessage user = GameData.User(1, 5);
            user._baseUserInfoMessage.favorAmount = 7;
            LoadWorldEvent(user, WorldEvent(), UserWorldEvent(3));

            new WorldEventViewController().HandleBuyThresholdPressed();

            // The gem upsell is offered instead.
            Assert.True(ViewPresentationManager.Instance.IsPresenting());
            Assert.True(GameData.ChangeEvents.ChangeEvents.IsEmpty);
            Assert.Equal(7, UserInfo.Instance.FavorAmount);
            Assert.Equal(3, AppWorldEventManagerFactory.GetAppWorldEventManager().CurrentProgress);
        }
    
        /// <summary>
        /// Citizen bubbles shown for an hour's interval of at most 3 taps and a day of at most 5,
        /// and the tap counts so far today.
        /// </summary>
        static void LoadCitizens(long tapsToday, (string, ProtobufMessage)[] lootTables)
        {
            var constants = new AppConstantsMessage();
            constants.regularCitizenSpeechBubbleShortInterval = 60;
            constants.regularCitizenSpeechBubbleSpawnCount = 1;
            constants.regularCitizenSpeechBubbleMaxOnScreen = 2;
            constants.regularCitizenSpeechBubbleLongInterval = 3600;
            constants.regularCitizenSpeechBubbleLongIntervalMax = 3;
            constants.regularCitizenSpeechBubbleDailyMax = 5;
            constants.sharedConstants = new SharedConstantsMessage();
            constants.sharedConstants.deviceTier = AssetQuality.LOW;
            var stats = new SharedUserStatDictionaryMessage();
            var citizenStats = new UserStatSubkeyDictionaryMessage();
            citizenStats.data["Daily"] = TimeUtils.Now / 86400;
            citizenStats.data["DailyCount"] = tapsToday;
            stats.data["RegularCitizen"] = citizenStats;
            GameData.Load(new[] { ("UserInfo", (ProtobufMessage)User(5)), ("AppConstants", constants), ("UserStats", stats),
                ("Items", Items(Item(kPrizeItemId, "Scarecrow"))), ("Board", Board()) }.Concat(lootTables).ToArray());

            // As AppInit wires them: the game's change event wrappers, then the loot manager when
            // shared init finishes.
            AppChangeEventFactoryInit.Init();
            ItemLootListFactory.SetItemLootList(AppItemLootList.Instance);
            LootManager.Instance.lootDropHandlerFactory = new AppLootDropHandlerFactory();
            Registry<ILootManager>.Instance.Register(LootManager.kLootManagerRegistryKey, LootManager.Instance);
            new GameObject("CitizenManager").AddComponent<CitizenCTAManager>();
            EngineLoop.RunFrame(0.1f);
        }

        /// <summary>
        /// A citizen whose bubble the player taps, through the animator state that shows it.
        /// </summary>
        static RegularCitizenBehaviour TapCitizenBubble()
        {
            var citizen = new GameObject("Citizen").AddComponent<RegularCitizenBehaviour>();
            var showingCTA = ScriptableObject.CreateInstance<CitizenShowingCTAStateMachineBehaviour>();
            showingCTA.Citizen = citizen;
            showingCTA.OnCTATap();
            return citizen;
        }

        [Fact]
        public void TappingACitizensBubbleCountsTheTapAndQueuesIt()
        {
            LoadCitizens(2, CitizenLoot(minLevel: 6));

            TapCitizenBubble();

            var tap = Assert.IsType<RegularCitizenChangeEvent>(Assert.Single(GameData.ChangeEvents.ChangeEvents));
            Assert.Equal("RegularCitizenChangeEventMessage", tap.EventName());
            Assert.Equal(3, AppUserStats.Instance.RegularCitizenDailyCount);
            Assert.Equal(1, AppUserStats.Instance.RegularCitizenTimeIntervalCount);
        }

        [Fact]
        public void ACitizenTapPastTheDailyCapIsNotCounted()
        {
            LoadCitizens(5, CitizenLoot(minLevel: 1));

            TapCitizenBubble();

            Assert.True(GameData.ChangeEvents.ChangeEvents.IsEmpty);
            Assert.Equal(5, AppUserStats.Instance.RegularCitizenDailyCount);
        }

        /// <summary>
        /// A loot table for citizen taps: one entry, one pool, one drop of 2 prize items.
        /// </summary>
        static (string, ProtobufMessage)[] CitizenLoot(int minLevel)
        {
            var itemLoots = new AppItemLootDictionaryMessage();
            var itemLoot = new AppItemLootMessage();
            itemLoot._sharedItemLoot = new ItemLootMessage();
            itemLoot._sharedItemLoot.id = 1;
            itemLoot._sharedItemLoot.changeEvent = "RegularCitizenChangeEventMessage";
            itemLoot._sharedItemLoot.minLevel = minLevel;
            itemLoot._sharedItemLoot.lootEntryKeys = new[] { "citizen" };
            itemLoot.handlerType = "Silent";
            itemLoots.data[1] = itemLoot;
            var entries = new LootEntryListMessage();
            var entry = new LootEntryMessage();
            entry.entryKey = "citizen";
            entry.lootPoolKeys = new[] { "prizes" };
            entries.values = new[] { entry };
            var pools = new LootPoolListMessage();
            var pool = new LootPoolMessage();
            pool.dropKey = "prizes";
            pool.lootDropIds = new[] { 11 };
            pools.values = new[] { pool };
            var drops = new AppLootDropListMessage();
            var drop = new AppLootDropMessage();
            drop.baseLootDrop = new BaseLootDropMessage();
            drop.baseLootDrop.id = 11;
            drop.baseLootDrop.dropKey = "prizes";
            drop.baseLootDrop.weight = 1;
            drop.baseLootDrop.itemRewardMessage = new LootDropItemRewardMessage();
            drop.baseLootDrop.itemRewardMessage.itemId = kPrizeItemId;
            drop.baseLootDrop.itemRewardMessage.itemQuantity = 2;
            drops.values = new[] { drop };
            return new (string, ProtobufMessage)[] { ("ItemLoot", itemLoots), ("LootEntry", entries), ("LootPool", pools), ("AppLootDrop", drops) };
        }

        [Fact]
        public void ACitizenTapDropsTheLootItsTableRolls()
        {
            LoadCitizens(0, CitizenLoot(minLevel: 1));

            TapCitizenBubble();

            var loot = Assert.IsType<LootChangeEventMessage>(Assert.Single(GameData.ChangeEvents.ChangeEvents));
            Assert.IsType<RegularCitizenChangeEventMessage>(loot.wrappedChangeEventMessage.GetContainedMessage());
            Assert.Equal(1, loot.lootDropIds.data[11]);
            Assert.Equal(2, BoardStorageManager.Instance.GetNumberInStorage(kPrizeItemId));
        }

        [Fact]
        public void LootOutsideThePlayersLevelDropsNothing()
        {
            LoadCitizens(0, CitizenLoot(minLevel: 6));

            TapCitizenBubble();

            Assert.IsType<RegularCitizenChangeEvent>(Assert.Single(GameData.ChangeEvents.ChangeEvents));
            Assert.Equal(0, BoardStorageManager.Instance.GetNumberInStorage(kPrizeItemId));
        }

        /// <summary>
        /// The city hall schedule: 3 prize items at city hall level 2, 1 more at level 4.
        /// </summary>
        static void LoadGrants(int cityHallLevel, int alreadyGranted)
        {
            var schedule = new ItemGrantScheduleMessage();
            var atLevel2 = new ItemGrantsAtThresholdMessage();
            atLevel2.thresholdValue = 2;
            atLevel2.itemsToGrant = new System.Collections.Generic.List<ItemQuantityMessage> { new ItemQuantityMessage(kPrizeItemId, 3) };
            schedule.data[1] = atLevel2;
            var atLevel4 = new ItemGrantsAtThresholdMessage();
            atLevel4.thresholdValue = 4;
            atLevel4.itemsToGrant = new System.Collections.Generic.List<ItemQuantityMessage> { new ItemQuantityMessage(kPrizeItemId, 1) };
            schedule.data[2] = atLevel4;
            var schedules = new ItemGrantSchedulesMessage();
            schedules.data[AppScheduledItemGrantsManager.kCityHallLevelScheduleKey] = schedule;
            var granted = new UserScheduledItemGrantsMessage();
            if (alreadyGranted > 0)
            {
                var grantedAtThreshold = new UserScheduledItemGrantPerThresholdMessage();
                grantedAtThreshold.itemQuantities = new System.Collections.Generic.List<ItemQuantityMessage> { new ItemQuantityMessage(kPrizeItemId, alreadyGranted) };
                var grantedForSchedule = new UserScheduledItemGrantsPerScheduleMessage();
                grantedForSchedule.data[1] = grantedAtThreshold;
                granted.data[AppScheduledItemGrantsManager.kCityHallLevelScheduleKey] = grantedForSchedule;
            }
            GameData.Load(("UserInfo", User(5, cityHallLevel: cityHallLevel)), ("Items", Items(Item(kPrizeItemId, "Scarecrow"))), ("Board", Board()),
                ("ItemGrantSchedules", schedules), ("UserScheduledItemGrant", granted));
        }

        [Fact]
        public void ACityHallLevelUpGrantsTheItemsItsScheduleListsUpToTheLevel()
        {
            LoadGrants(cityHallLevel: 3, alreadyGranted: 0);
            AppScheduledItemGrantsManager grants = AppScheduledItemGrantsManager.Instance;

            EventManager.Broadcast(new CityHallLevelUpEvent());

            var grant = Assert.IsType<GrantScheduledItemChangeEventMessage>(Assert.Single(GameData.ChangeEvents.ChangeEvents));
            Assert.Equal(("CityHallLevel", 1, kPrizeItemId, 3), (grant.scheduleKey, grant.thresholdId, grant.itemId, grant.quantity));
            Assert.Equal(3, BoardStorageManager.Instance.GetNumberInStorage(kPrizeItemId));
            Assert.Equal(3, UserScheduledItemGrantList.Instance.GetGrantedItemsForScheduleAtThreshold("CityHallLevel", 1)[kPrizeItemId]);
        }

        [Fact]
        public void AGrantTopsUpWhatWasGrantedBeforeAndNothingMore()
        {
            LoadGrants(cityHallLevel: 3, alreadyGranted: 1);
            AppScheduledItemGrantsManager grants = AppScheduledItemGrantsManager.Instance;

            EventManager.Broadcast(new CityHallLevelUpEvent());
            EventManager.Broadcast(new CityHallLevelUpEvent());

            var grant = Assert.IsType<GrantScheduledItemChangeEventMessage>(Assert.Single(GameData.ChangeEvents.ChangeEvents));
            Assert.Equal(2, grant.quantity);
            Assert.Equal(2, BoardStorageManager.Instance.GetNumberInStorage(kPrizeItemId));
        }
    }
}
