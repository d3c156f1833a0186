using System;
using System.Linq;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Events;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Belsavel.Game.Items;
using Belsavel.Game.WorldEvent;
using Belsavel.Items;
using Belsavel.Items.ChangeEvents;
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
    }
}
