using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.DisplayNotice;
using Belsavel.Game;
using Belsavel.InputHandling;
using Belsavel.Tutorials;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Belsavel.Tests.PlayerStart;

namespace Belsavel.Tests
{
    /// <summary>
    /// Jobs 53-56 and 58-60 from the start, on the content's intro quest (build a cottage, make a plank, donate coins),
    /// its first-time tutorial and its progression hint, and the bakery's order.
    /// </summary>
    [Collection("Unity engine")]
    public class StartQuestsTests
    {
        const int kQuestId = 1;
        const int kNextQuestId = 24001;
        const int kTutorialId = 24001;
        const int kCottageItemId = 102;
        const int kFlourItemId = 211;
        const ulong kBakeryCell = 23;

        /// <summary>
        /// Runs frames, as the player does, until done or the seconds have passed.
        /// </summary>
        static void RunUntil(Func<bool> done, int seconds = 20)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!done() && clock.Elapsed.TotalSeconds < seconds)
            {
                EngineLoop.RunFrame(0.1f);
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        static T Shown<T>() where T : Component
        {
            return ViewManagerRegistry.MainViewManager.GetComponentsInChildren<T>().FirstOrDefault();
        }

        /// <summary>
        /// The notices the content sends at the login (the daily bonus, a gift ...) come before the views queued behind
        /// them (the completed quest's dialog, the hint): a test of those starts without them.
        /// </summary>
        static void NoNotices(TestContent content)
        {
            content.Set("DisplayNotices", new DisplayNoticesMessage());
        }

        /// <summary>
        /// Job 53: the HUD's quest button opens the log.
        /// </summary>
        static QuestView OpenQuestLog()
        {
            Press(Shown<HUDView>(), "QuestButton");
            return Shown<QuestView>();
        }

        [Fact]
        public void TheQuestButtonOpensTheLogOnTheIntroQuestAndItsTasks()
        {
            PlayerStart.Run(player =>
            {
                QuestView log = OpenQuestLog();

                Assert.Equal("Welcome to Town", Text(log, "_questNameLabel"));
                Assert.Single(log.GetComponentsInChildren<QuestListItemView>());
                Assert.Equal(new[] { "Build a Cottage", "Make a Plank", "Donate 50 Coins" }, log.GetComponentsInChildren<QuestTaskItemView>().Select(task => Text(task, "_titleLabel")));
                Press(log, "CloseButton");
                Assert.Null(Shown<QuestView>());
            });
        }

        [Fact]
        public void TheQuestButtonWithNoQuestShowsAMessage()
        {
            PlayerStart.Run(player =>
            {
                Press(Shown<HUDView>(), "QuestButton");

                Assert.Null(Shown<QuestView>());
                // The content's texts, not their keys.
                Assert.Equal(new[] { "No quests", "You have done every quest for now. New ones are on their way!" },
                    new[] { Text(Shown<MessageView>(), "_headerText"), Text(Shown<MessageView>(), "_messageText") });
                Press(Shown<MessageView>(), "_positiveButton");
                Assert.Null(Shown<MessageView>());
            }, content =>
            {
                content.Set("Quests", new QuestDictionaryMessage());
                content.Set("QuestProgress", new SharedQuestProgressMapMessage());
            });
        }

        [Fact]
        public void SkippingATaskPaysItsCostAndSendsTheSkip()
        {
            PlayerStart.Run(player =>
            {
                QuestTaskItemView plank = OpenQuestLog().GetComponentsInChildren<QuestTaskItemView>()[1];

                Press(plank, "_taskActiveContainer/_skipButton");

                RunUntil(() => player.Server.ReceivedChangeEvents.OfType<SkipQuestTaskChangeEventMessage>().Any());
                var skip = player.Server.ReceivedChangeEvents.OfType<SkipQuestTaskChangeEventMessage>().Single();
                Assert.Equal((kQuestId, 1, 2), (skip.questId, skip.taskIndex, skip.skipCost));
                Assert.Equal(1998, UserInfo.Instance.Cash);
                Assert.True(plank.transform.Find("_taskCompleteContainer").gameObject.activeSelf);
                Assert.False(plank.transform.Find("_taskActiveContainer/_skipButton").gameObject.activeInHierarchy);
                int rewards = Shown<QuestView>().GetComponentsInChildren<RewardView>().Length;
                Shown<QuestView>().OnCloseButtonTapped();

                // Reopened, the log shows the quest, its tasks and its rewards (coins, experience) again.
                QuestView log = OpenQuestLog();
                Assert.Single(log.GetComponentsInChildren<QuestListItemView>());
                Assert.Equal(3, log.GetComponentsInChildren<QuestTaskItemView>().Length);
                Assert.Equal(new[] { 2, 2 }, new[] { rewards, log.GetComponentsInChildren<RewardView>().Length });
                log.OnCloseButtonTapped();
            });
        }

        [Fact]
        public void ATasksGoButtonDoesItsActionTheShopOpenedOnTheItemToBuildOrTheCoinsDonated()
        {
            PlayerStart.Run(player =>
            {
                Press(OpenQuestLog().GetComponentsInChildren<QuestTaskItemView>()[0], "_taskActiveContainer/_actionButton");

                Assert.Null(Shown<QuestView>());
                Assert.Equal(kCottageItemId, ShopViewController.Instance.HighlightItemId);
                StartTests.CloseShop(Shown<ShopView>());

                Press(OpenQuestLog().GetComponentsInChildren<QuestTaskItemView>()[2], "_taskActiveContainer/_actionButton");

                RunUntil(() => player.Server.ReceivedChangeEvents.OfType<QuestTaskChangeEventMessage>().Any());
                var donation = player.Server.ReceivedChangeEvents.OfType<QuestTaskChangeEventMessage>().Single();
                Assert.Equal((kQuestId, 2, 50.0), (donation.questId, donation.taskIndex, donation.value));
                Assert.Equal(1950, UserInfo.Instance.Cash);
            });
        }

        [Fact]
        public void BuildingTheCottageCompletesTheQuestStartsTheNextAndShowsTheCompletion()
        {
            PlayerStart.Run(player =>
            {
                // Through the cottage task's go button, the cottage is bought from the shop.
                Press(OpenQuestLog().GetComponentsInChildren<QuestTaskItemView>()[0], "_taskActiveContainer/_actionButton");
                ShopItemView cottage = Shown<ShopView>().ItemCollectionView.GetComponentsInChildren<ShopItemView>().Single(item => Text(item, "_nameLabel") == "Cottage");
                Views.Click(cottage.GetComponentInChildren<Toggle>());
                EngineLoop.RunFrames(10, 0.1f);
                // Taken by the city hall, which the first-time tutorial centred the camera on, it is dragged onto free land.
                Touches.Drag(UnityEngine.Object.FindObjectsOfType<AppCell>().Single(cell => !cell.IsPlacedInWorld()), new Vector3(7f, 0f, 13f));
                Press(Shown<ItemMoveView>(), "_buyButton");

                RunUntil(() => player.Server.ReceivedChangeEvents.OfType<StartQuestChangeEventMessage>().Any(start => start.questId == kNextQuestId));
                IChangeEvent[] received = player.Server.ReceivedChangeEvents;
                Assert.Equal(kQuestId, received.OfType<QuestCompleteChangeEventMessage>().Single().questId);
                StartTests.CloseShop(Shown<ShopView>());
                RunUntil(() => Shown<QuestCompleteView>() != null);
                EngineLoop.RunFrames(2, 0.1f);
                Assert.Equal("Welcome to Town", Text(Shown<QuestCompleteView>(), "_questTitleLabel"));
                Press(Shown<QuestCompleteView>(), "CollectButton");
                Assert.Null(Shown<QuestCompleteView>());
                // Collected, the quest's rewards fly to the HUD.
                Assert.NotNull(Shown<FlyingUIObjectView>());
            }, content =>
            {
                NoNotices(content);
                // The plank is made and the coins donated already.
                var progress = content.Get<SharedQuestProgressMapMessage>("QuestProgress");
                progress.data[kQuestId].taskProgress = new double[] { 0, 1, 50 };
                content.Set("QuestProgress", progress);
            });
        }

        [Fact]
        public void TheFirstTimeTutorialPlaysAtTheStartAndSendsItsProgress()
        {
            PlayerStart.Run(player =>
            {
                RunUntil(() => player.Server.ReceivedChangeEvents.OfType<TutorialCompletedChangeEventMessage>().Any());

                IChangeEvent[] received = player.Server.ReceivedChangeEvents;
                UserTutorialProgressMessage checkpoint = received.OfType<TutorialProgressUpdatedChangeEventMessage>().Single().progressMessage;
                Assert.Equal((kTutorialId, kTutorialId * 10 + 1), (checkpoint.tutorialId, checkpoint.stepId));
                Assert.Equal(kTutorialId, received.OfType<TutorialCompletedChangeEventMessage>().Single().tutorialId);
                Assert.False(TutorialManager.Instance.IsUserInTutorial());
            });
        }

        [Fact]
        public void TheCottageHintSlidesInAWhileAfterTheLoginAndItsButtonOpensTheShopOnIt()
        {
            PlayerStart.Run(player =>
            {
                RunUntil(() => Shown<GuideSliderView>() != null, 40);
                GuideSliderView slider = Shown<GuideSliderView>();
                Assert.Equal("More townsfolk are on their way: build them a cottage!", Text(slider, "_messageText"));

                Press(slider, "_actionButton");

                Assert.Null(Shown<GuideSliderView>());
                Assert.Equal(kCottageItemId, ShopViewController.Instance.HighlightItemId);
                StartTests.CloseShop(Shown<ShopView>());
            }, NoNotices);
        }

        /// <summary>
        /// Job 60: an order's "get more" of its flour (the bakery tapped, its order board) goes to the building that
        /// makes flour and opens its crafting on it.
        /// </summary>
        [Fact]
        public void GettingMoreOfAnOrdersItemOpensTheCraftingOfTheBuildingThatMakesIt()
        {
            PlayerStart.Run(player =>
            {
                Touches.Tap(Belsavel.CellBoard.Cell.GetCellWithCellId(kBakeryCell).gameObject);
                EngineLoop.RunFrames(10, 0.1f);

                Press(Shown<OrderBoardView>().GetComponentInChildren<OrderBoardRequiredItemView>(), "_getMoreContainer/GetMoreButton");

                Assert.NotNull(Shown<CraftingView>());
                Assert.Contains(UnityEngine.Object.FindObjectsOfType<DepartmentEntityBehaviour>(), department => department.HighlightedItemId == kFlourItemId);
                // The selection let go closes the crafting, whose controller else stays on the craft queue's static events.
                SelectionManager.Instance.Deselect();
            }, content =>
            {
                NoNotices(content);
                // One flour, fewer than the order asks: its good is not complete, so its "get more" shows.
                var board = content.Get<Belsavel.CellBoard.BoardMessage>("Board");
                board.userItems.data[kFlourItemId] = new Belsavel.CellBoard.UserItemMessage(kFlourItemId, 1);
                content.Set("Board", board);
            });
        }
    }
}
