/*
 * Loads the models each feature needs through GameData.Load, then drives the world event, citizen
 * taps, scheduled item grants, quests, tutorials and several views. Each test checks what the game
 * queued as change events and what it stored, spent or showed. Managers are created the way
 * AppInit would create them: some as components on new GameObjects, some by factory calls. Because
 * xUnit makes a new instance for every test and disposes it afterwards, Dispose detaches the world
 * event manager after each test. This stops the manager from counting item gains in the next test.
 */
using System;
using System.Linq;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.AppConstants;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Crafting;
using Belsavel.Events;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.Game.Items;
using Belsavel.Game.WorldEvent;
using Belsavel.GlobalCraftQueue;
using Belsavel.Items;
using Belsavel.Items.ChangeEvents;
using Belsavel.Loot;
using Belsavel.Market;
using Belsavel.QuestActions;
using Belsavel.Quests;
using Belsavel.Tutorials;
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
        /// <summary>
        /// The event counts gains of the event item. Its prizes, the citizens' loot and the
        /// scheduled grants all hand out the prize item.
        /// </summary>
        const int kEventItemId = 501;
        const int kPrizeItemId = 601;

        /// <summary>
        /// A bare item whose base item and board item share the id, and whose reward item is empty.
        /// </summary>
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

        /// <summary>
        /// Sets the player's level, gems and City Hall level.
        /// </summary>
        static AppUserInfoMessage User(int level, int favor = 0, int cityHallLevel = 1)
        {
            AppUserInfoMessage user = GameData.User(1, level);
            user._baseUserInfoMessage.favorAmount = favor;
            user.userGlobalCityHallInfo = new UserGlobalCityHallInfoMessage();
            user.userGlobalCityHallInfo.cityHallLevelId = cityHallLevel;
            return user;
        }

        static BoardMessage Board()
        {
            // An empty board whose user item dictionary exists, so storing items into it works.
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
            // The event started 100 s ago. It counts gains for another 1000 s and pays rewards for
            // another 2000 s.
            worldEvent.startTime = TimeUtils.Now - 100;
            worldEvent.endAccumulationTime = TimeUtils.Now + 1000;
            worldEvent.endRewardTime = TimeUtils.Now + 2000;
            worldEvent.userThresholds = new[] { 5, 10 };
            worldEvent.userRewards = new[] { new WorldEventItemRewardMessage(kPrizeItemId, 1, false), new WorldEventItemRewardMessage(kPrizeItemId, 2, false) };
            // The instant-complete costs are 20 and 40 gems. A player holding 7, as in the
            // threshold test, cannot afford either.
            worldEvent.instantCompleteFavorSchedule = new[] { 20, 40 };
            return worldEvent;
        }

        /// <summary>
        /// The player's count so far, and the prizes already granted to them.
        /// </summary>
        static UserWorldEventMessage UserWorldEvent(int userCount, params WorldEventItemRewardMessage[] completedRewards)
        {
            var userWorldEvent = new UserWorldEventMessage();
            userWorldEvent.userCount = userCount;
            userWorldEvent.completedUserRewards = completedRewards;
            return userWorldEvent;
        }

        /// <summary>
        /// Loads the event town. The Where clause keeps only the default models whose key is not
        /// among the given ones, so a given model replaces its default instead of being loaded
        /// twice.
        /// </summary>
        static void LoadWorldEvent(AppUserInfoMessage user, WorldEventMessage worldEvent, UserWorldEventMessage userWorldEvent, params (string, ProtobufMessage)[] models)
        {
            var constants = new AppConstantsMessage();
            constants.homeFavorButtonMinLevel = 1;
            // Constants among the models given take the place of these.
            GameData.Load(new[] { ("UserInfo", (ProtobufMessage)user), ("AppConstants", constants), ("Items", GameBoard.Items(Item(kEventItemId, "Pumpkin"), Item(kPrizeItemId, "Scarecrow"))),
                ("Board", Board()), ("ActiveWorldEvent", worldEvent), ("UserWorldEvent", userWorldEvent) }
                .Where(model => !models.Any(given => given.Item1 == model.Item1)).Concat(models).ToArray());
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
        public void AnEventCountsNoGainsBelowItsLevelAndGrantsNoPrizeTwice()
        {
            // Level 5 is below the event's minimum of 6. The event is inactive, the gain of 4 is
            // not counted, progress stays at 3, and the event dialog does not open.
            LoadWorldEvent(User(5), WorldEvent(minLevel: 6), UserWorldEvent(3));
            IAppWorldEventManager worldEvent = AppWorldEventManagerFactory.GetAppWorldEventManager();
            EventManager.Broadcast(new GainItemEvent(kEventItemId, 4));
            Assert.False(worldEvent.IsActive);
            Assert.Equal(3, worldEvent.CurrentProgress);
            Assert.False(new AppOpenWorldEventViewController().Perform(new string[0]));
            ((WorldEventManager)WorldEventManagerFactory.GetWorldEventManager()).DetachFromEvents();

            // The first prize was already granted: crossing its threshold again grants nothing.
            LoadWorldEvent(User(5), WorldEvent(), UserWorldEvent(3, new WorldEventItemRewardMessage(kPrizeItemId, 1, false)));
            EventManager.Broadcast(new GainItemEvent(kEventItemId, 4));
            Assert.Equal(7, AppWorldEventManagerFactory.GetAppWorldEventManager().CurrentProgress);
            Assert.True(GameData.ChangeEvents.ChangeEvents.IsEmpty);
            Assert.Equal(0, BoardStorageManager.Instance.GetNumberInStorage(kPrizeItemId));
        }

        [Fact]
        public void AThresholdThePlayerCannotAffordIsNotBought()
        {
            // At 3 of 5, buying the threshold costs gems the player's 7 cannot cover. The game
            // shows the not-enough-gems view and changes nothing.
            LoadWorldEvent(User(5, favor: 7), WorldEvent(), UserWorldEvent(3));
            PresentedViews presented = PresentedViews.Listen();

            new WorldEventViewController().HandleBuyThresholdPressed();

            Assert.IsType<NotEnoughGemsViewController>(presented.Last);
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
            // Bubbles come every 60 s, one at a time, with at most two on screen. There can be 3
            // taps an hour and 5 a day.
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
            // Daily holds Now divided by 86400, so the stored DailyCount belongs to the current
            // day.
            citizenStats.data["Daily"] = TimeUtils.Now / 86400;
            citizenStats.data["DailyCount"] = tapsToday;
            stats.data["RegularCitizen"] = citizenStats;
            GameData.Load(new[] { ("UserInfo", (ProtobufMessage)User(5)), ("AppConstants", constants), ("UserStats", stats),
                ("Items", GameBoard.Items(Item(kPrizeItemId, "Scarecrow"))), ("Board", Board()) }.Concat(lootTables).ToArray());

            // As AppInit wires them: the game's change event wrappers, then the loot manager when
            // shared init finishes.
            AppChangeEventFactoryInit.Init();
            ItemLootListFactory.SetItemLootList(AppItemLootList.Instance);
            LootManager.Instance.lootDropHandlerFactory = new AppLootDropHandlerFactory();
            Registry<ILootManager>.Instance.Register(LootManager.kLootManagerRegistryKey, LootManager.Instance);
            new GameObject("CitizenManager").AddComponent<CitizenCTAManager>();
            // One frame lets the new citizen manager start.
            EngineLoop.RunFrame(0.1f);
        }

        /// <summary>
        /// A citizen whose bubble the player taps, through the animator state that shows it.
        /// </summary>
        static void TapCitizenBubble()
        {
            // The tap goes through the animator state's handler, with the citizen attached to that
            // state.
            var citizen = new GameObject("Citizen").AddComponent<RegularCitizenBehaviour>();
            var showingCTA = ScriptableObject.CreateInstance<CitizenShowingCTAStateMachineBehaviour>();
            showingCTA.Citizen = citizen;
            showingCTA.OnCTATap();
        }

        [Fact]
        public void ACitizenTapPastTheDailyCapIsNotCounted()
        {
            // Five taps today already meet the daily maximum of 5. The tap is neither queued nor
            // counted, and the count stays at 5.
            LoadCitizens(5, CitizenLoot(minLevel: 1));

            TapCitizenBubble();

            Assert.True(GameData.ChangeEvents.ChangeEvents.IsEmpty);
            Assert.Equal(5, AppUserStats.Instance.RegularCitizenDailyCount);
        }

        /// <summary>
        /// A loot table for citizen taps: one entry, one pool, one drop of 2 prize items.
        /// </summary>
        internal static (string, ProtobufMessage)[] CitizenLoot(int minLevel, string changeEvent = "RegularCitizenChangeEventMessage", int prizeItemId = kPrizeItemId)
        {
            // The loot table is keyed to the citizen change event by default. Its silent handler
            // gives 2 prize items from one weighted drop.
            var itemLoots = new AppItemLootDictionaryMessage();
            var itemLoot = new AppItemLootMessage();
            itemLoot._sharedItemLoot = new ItemLootMessage();
            itemLoot._sharedItemLoot.id = 1;
            itemLoot._sharedItemLoot.changeEvent = changeEvent;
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
            // The prize item and the change event can be swapped, so the same table can serve
            // another caller.
            drop.baseLootDrop.itemRewardMessage.itemId = prizeItemId;
            drop.baseLootDrop.itemRewardMessage.itemQuantity = 2;
            drops.values = new[] { drop };
            return new (string, ProtobufMessage)[] { ("ItemLoot", itemLoots), ("LootEntry", entries), ("LootPool", pools), ("AppLootDrop", drops) };
        }

        /// <summary>
        /// The city hall schedule: 3 prize items at city hall level 2, 1 more at level 4.
        /// </summary>
        internal static void LoadGrants(int cityHallLevel, int alreadyGranted)
        {
            // Thresholds are keyed by index: index 1 is City Hall level 2 and index 2 is level 4.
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
            // Earlier grants are recorded under index 1, the level-2 threshold, and only when
            // there are any.
            if (alreadyGranted > 0)
            {
                var grantedAtThreshold = new UserScheduledItemGrantPerThresholdMessage();
                grantedAtThreshold.itemQuantities = new System.Collections.Generic.List<ItemQuantityMessage> { new ItemQuantityMessage(kPrizeItemId, alreadyGranted) };
                var grantedForSchedule = new UserScheduledItemGrantsPerScheduleMessage();
                grantedForSchedule.data[1] = grantedAtThreshold;
                granted.data[AppScheduledItemGrantsManager.kCityHallLevelScheduleKey] = grantedForSchedule;
            }
            GameData.Load(("UserInfo", User(5, cityHallLevel: cityHallLevel)), ("Items", GameBoard.Items(Item(kPrizeItemId, "Scarecrow"))), ("Board", Board()),
                ("ItemGrantSchedules", schedules), ("UserScheduledItemGrant", granted));
            // The grants manager is added after the data it reads has been loaded.
            new GameObject("ScheduledItemGrants").AddComponent<AppScheduledItemGrantsManager>();
        }

        [Fact]
        public void AGrantTopsUpWhatWasGrantedBeforeAndNothingMore()
        {
            // At City Hall level 3, only the level-2 threshold has been reached. It owes 3, 1 was
            // granted before, so 2 remain.
            LoadGrants(cityHallLevel: 3, alreadyGranted: 1);

            // The second level-up event finds nothing left to grant. It adds no second change
            // event, and storage ends at 2.
            EventManager.Broadcast(new CityHallLevelUpEvent());
            EventManager.Broadcast(new CityHallLevelUpEvent());

            var grant = Assert.IsType<GrantScheduledItemChangeEventMessage>(Assert.Single(GameData.ChangeEvents.ChangeEvents));
            Assert.Equal(2, grant.quantity);
            Assert.Equal(2, BoardStorageManager.Instance.GetNumberInStorage(kPrizeItemId));
        }

        static void LoadQuests(AppUserInfoMessage user, SharedQuestProgressMapMessage progress, params QuestMessage[] quests)
        {
            var constants = new AppConstantsMessage();
            constants.homeFavorButtonMinLevel = 1;
            // Quest definitions come from QuestTests.Quests, and the player's progress from the
            // map given.
            GameData.Load(("UserInfo", user), ("AppConstants", constants), ("Items", GameBoard.Items(Item(kEventItemId, "Pumpkin"))), ("Board", Board()),
                ("QuestProgress", progress), ("Quests", QuestTests.Quests(quests)));
        }

        [Fact]
        public void ATaskSkipThePlayerCannotPayOffersGems()
        {
            QuestMessage quest = QuestTests.GainItemQuest(7, kEventItemId, 4);
            // The skip costs 10, and the player's cash is set to 9, one short. The view shows the
            // not-enough-gems dialog, and no skip is queued.
            quest.tasks[0].skipCost = 10;
            LoadQuests(User(5), new SharedQuestProgressMapMessage(), quest);
            UserInfo.Instance.Cash = 9;
            IQuest started = QuestManager.Instance.LoadQuestById(7);
            PresentedViews presented = PresentedViews.Listen();

            new QuestTaskItemViewController(new QuestViewController(started), null, started.Tasks[0]).Skip();

            Assert.IsType<NotEnoughGemsViewController>(presented.Last);
            Assert.Equal(9, UserInfo.Instance.Cash);
            Assert.False(started.Tasks[0].IsComplete());
            Assert.Empty(GameData.ChangeEvents.ChangeEvents.OfType<SkipQuestTaskChangeEventMessage>());
        }

        [Fact]
        public void BuyingOutAnExpiredQuestSpendsItsGemsAndGivesItsReward()
        {
            QuestMessage quest = QuestTests.GainItemQuest(7, kEventItemId, 4);
            // Buying out the expired quest costs 20 of the player's 50 gems, leaving 30. It also
            // pays the quest's 100 cash.
            quest.expirationRewardFavorCost = 20;
            quest.rewardCash = 100;
            var progress = new SharedQuestProgressMapMessage();
            progress.data[7] = new QuestProgressMessage();
            // The quest is marked as started and then expired, which is the state
            // CompleteExpiredQuest buys out.
            progress.data[7].startTime = 1;
            progress.data[7].isExpired = true;
            LoadQuests(User(5, favor: 50), progress, quest);

            Assert.True(QuestManager.Instance.CompleteExpiredQuest(7));

            var bought = Assert.IsType<CompleteExpiredQuestChangeEventMessage>(GameData.ChangeEvents.ChangeEvents.Last());
            Assert.Equal((7, 20), (bought.questId, bought.rewardCost));
            Assert.Equal(30, UserInfo.Instance.FavorAmount);
            Assert.Equal(100, UserInfo.Instance.Cash);
            Assert.True(QuestManager.Instance.IsQuestIdCompleted(7));
        }

        [Fact]
        public void AnExpiredQuestIsNotBoughtOutWhenShortOrFree()
        {
            QuestMessage quest = QuestTests.GainItemQuest(7, kEventItemId, 4);
            // Quest 7 costs 20 gems and the player has 19. Quest 8 sets no buyout cost. Both
            // refusals leave gems and completion unchanged.
            quest.expirationRewardFavorCost = 20;
            QuestMessage free = QuestTests.GainItemQuest(8, kEventItemId, 4);
            var progress = new SharedQuestProgressMapMessage();
            foreach (int questId in new[] { 7, 8 })
            {
                progress.data[questId] = new QuestProgressMessage();
                progress.data[questId].startTime = 1;
                progress.data[questId].isExpired = true;
            }
            LoadQuests(User(5, favor: 19), progress, quest, free);

            Assert.False(QuestManager.Instance.CompleteExpiredQuest(7));
            Assert.False(QuestManager.Instance.CompleteExpiredQuest(8));

            Assert.Empty(GameData.ChangeEvents.ChangeEvents.OfType<CompleteExpiredQuestChangeEventMessage>());
            Assert.Equal(19, UserInfo.Instance.FavorAmount);
            Assert.False(QuestManager.Instance.IsQuestIdCompleted(7));
        }

        /// <summary>
        /// The timed order tutorial: a checkpoint step that keeps change events out of the offline
        /// cache while the tutorial plays, then a step with nothing to wait for.
        /// </summary>
        static void LoadTutorial(params (string, ProtobufMessage)[] progress)
        {
            var constants = new AppConstantsMessage();
            constants.timedOrderSetItemId = kEventItemId;
            constants.timedOrderTutorialId = 3;
            var action = new TutorialActionMessage();
            action.actionId = 1;
            // While the tutorial plays, change events stay out of the offline cache. The action is
            // undone when the tutorial ends.
            action.type = "TutorialActionDisableChangeEventCache";
            action.revertsOnEnded = true;
            var tutorial = new TutorialMessage();
            tutorial.tutorialId = 3;
            tutorial.actions = new[] { action };
            tutorial.steps = new[] { new TutorialStepMessage(), new TutorialStepMessage() };
            tutorial.steps[0].stepId = 31;
            // Step 31 is a checkpoint and comes first. Step 32 follows with nothing to wait for.
            tutorial.steps[0].checkpoint = true;
            tutorial.steps[0].order = 1;
            tutorial.steps[1].stepId = 32;
            tutorial.steps[1].order = 2;
            var tutorials = new TutorialListMessage();
            tutorials.values = new[] { tutorial };
            GameData.Load(new[] { ("UserInfo", (ProtobufMessage)User(5)), ("AppConstants", constants), ("Items", GameBoard.Items(Item(kEventItemId, "Pumpkin"))),
                ("Board", Board()), ("Tutorials", tutorials) }.Concat(progress).ToArray());
            // The initiator is added after the tutorial data has loaded.
            new GameObject("TutorialInitiator").AddComponent<TutorialInitiator>();
        }

        [Fact]
        public void ACompletedTutorialDoesNotPlayAgain()
        {
            var progress = new UserTutorialProgressDictionaryMessage();
            // Progress on record for tutorial 3, at its checkpoint step 31.
            progress.data[3] = new UserTutorialProgressMessage();
            progress.data[3].tutorialId = 3;
            progress.data[3].stepId = 31;
            progress.data[3]._state = 1;
            LoadTutorial(("UserTutorialProgress", progress));

            // Stores the item named as timedOrderSetItemId. The player must still not be in a
            // tutorial afterwards, and no change event may be queued.
            BoardStorageManager.Instance.StoreBoardItem(kEventItemId, 1);

            Assert.False(TutorialManager.Instance.IsUserInTutorial());
            Assert.True(GameData.ChangeEvents.ChangeEvents.IsEmpty);
        }

        // A tutorial's bouncing arrow, whose art points up for Top, points right when shown with
        // Right and left when shown with Left.
        [Fact]
        public void ABouncingArrowPointsTheSideItIsShownWith()
        {
            EngineLoop.Reset();
            // The arrow is checked by turning the art's up direction with the view's rotation. The
            // result must land within 0.01 of the side it was shown with.
            var arrow = new GameObject("BouncingArrow", typeof(RectTransform)).AddComponent<BouncingArrowView>();
            arrow.Configure(new HighlightArrowConfig { OffsetDirection = Direction.Right });
            arrow.OnViewShowBegin(arrow.gameObject);
            Assert.True(Vector3.Distance(Vector3.right, arrow.transform.rotation * Vector3.up) < 0.01f);

            arrow.Configure(new HighlightArrowConfig { OffsetDirection = Direction.Left });
            arrow.OnViewShowBegin(arrow.gameObject);
            Assert.True(Vector3.Distance(Vector3.left, arrow.transform.rotation * Vector3.up) < 0.01f);
        }

        // A quest's view waiting out its delay in the background and taken off the queue (as a new
        // push for the same quest takes the one before) is not shown when the delay ends.
        [Fact]
        public void AViewTakenOffTheQueueDuringItsDelayIsNotShown()
        {
            EngineLoop.Reset();
            // The view waits 1 s in the background. Four frames of 0.1 s leave it partway through
            // the delay. Remove must return the same action, and 3 s more pass well beyond the
            // delay.
            ViewPresentationManager.Instance.Initialize();
            int shown = 0;
            var intro = new QuestPresentViewAction(() => shown++, null, 1f);
            ViewPresentationManager.Instance.Push(intro, ViewPresentation.Background);
            EngineLoop.RunFrames(4, 0.1f);
            Assert.Same(intro, ViewPresentationManager.Instance.Remove(intro));
            EngineLoop.RunFrames(30, 0.1f);

            Assert.Equal(0, shown);
            Assert.False(ViewPresentationManager.Instance.IsPresenting());
        }

        // A reward flying as several objects tells its caller of each object as that one begins to
        // fly, not of the last one loaded every time.
        [Fact]
        public void EachFlyingObjectIsReportedAsItBeginsToFly()
        {
            EngineLoop.Reset();
            Views.MainCanvas();
            // Three pooled flying objects, one for each object of the reward. Each starts
            // inactive, the way the pool hands them out.
            for (int i = 0; i < 3; i++)
            {
                var flying = new GameObject("HUDFlyingObject", typeof(RectTransform));
                flying.SetActive(false);
                flying.AddComponent<ReusableView>();
                flying.AddComponent<FlyingUIObjectView>();
                ObjectPoolFactory.GetObjectPool().AddObject(flying, "HUDFlyingObject", 3);
            }
            var began = new System.Collections.Generic.List<GameObject>();
            // Three objects start 0.5 s apart. Twenty frames of 0.1 s give all of them time to
            // begin flying.
            var config = new Rewards.FlyingObject.FlyingObjectConfig { prefabName = "HUDFlyingObject", count = 3, delay = 0.5f, viewLoadedCallback = began.Add };
            FlyingObjectViewController.Present(new FlyingObjectViewController(config));
            EngineLoop.RunFrames(20, 0.1f);

            // Three reports, all of different objects, show that each object is reported in turn
            // rather than the same one three times.
            Assert.Equal(3, began.Count);
            Assert.Equal(3, began.Distinct().Count());
        }
    }
}
