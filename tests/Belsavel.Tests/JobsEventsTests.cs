using System.Collections.Generic;
using System.Linq;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.LimitedTimeEvents;
using Belsavel.Puzzle;
using Belsavel.ReplayEvent;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// The limited-time events (job 86, the seen states of their dialogs) and the replay event (job
    /// 87) of notes/JOBS.md, through the delegates the start hands their managers.
    /// </summary>
    [Collection("Unity engine")]
    public class JobsEventsTests
    {
        const int kCarnival = 3;
        const int kReplayEvent = 9;
        const int kReplayLevel = 12;

        static IChangeEvent[] Queued()
        {
            return GameData.ChangeEvents.ChangeEvents.ToArray();
        }

        /// <summary>
        /// The player's progress in the carnival as the server keeps it, its intro seen, at its second
        /// task.
        /// </summary>
        static LimitedTimeEvent StartWithCarnival()
        {
            var progress = new LimitedTimeEventProgressMessage { eventId = kCarnival, currentTaskId = 1, eventDialogSeenFlag = (int)LimitedTimeEventDialogSeenState.DialogSeenStateIntro };
            GameData.Load(("UserInfo", GameData.User(42, 5)), ("LimitedTimeEventProgress", new LimitedTimeEventProgressListMessage { values = new[] { progress } }));
            GameBoard.FinishStart();
            return new LimitedTimeEvent(new LimitedTimeEventMessage { eventId = kCarnival, startTime = (int)TimeUtils.Now - 60, endTime = (int)TimeUtils.Now + 3600, minLevel = 3 });
        }

        // The task finished is the current one: the server is told its index and the event moves on
        // to the next.
        [Fact]
        public void FinishedTaskIsSentByItsIndexAndTheNextBegins()
        {
            LimitedTimeEvent carnival = StartWithCarnival();

            LimitedTimeEventManager.Instance.HandleTaskCompletedInEvent(carnival);

            Assert.Equal(2, LimitedTimeEventProgressDictionary.Instance.GetEventProgressById(kCarnival).CurrentTaskIndex);
            var finished = Assert.IsType<EventTaskFinishedChangeEventMessage>(Assert.Single(Queued()));
            Assert.Equal(kCarnival, finished.eventId);
            Assert.Equal(1, finished.taskIndex);
        }

        /// <summary>
        /// The running replay event as the server sends it (15 tokens a win, 5 a loss, rewards at 40,
        /// 50 and 60 tokens) with the player at 40 tokens, and one replay level.
        /// </summary>
        static void StartWithReplayEvent()
        {
            long now = TimeUtils.Now;
            var tokenRewards = new ReplayEventRewardTierDictionaryMessage();
            foreach (string threshold in new[] { "40", "50", "60" })
            {
                tokenRewards.data[threshold] = new PuzzleItemRewardListMessage { values = new PuzzleItemRewardMessage[0] };
            }
            var replayEvent = new ReplayEventMessage
            {
                eventId = kReplayEvent, startTime = now - 60, endTime = now + 3600,
                replayEventPayerBuckets = new ReplayEventPayerBucketsMessage { winMultiplier = 15, loseMultiplier = 5 },
                rewards = new ReplayEventRewardsMessage { tokenRewardsMessage = tokenRewards },
            };
            var progress = new ReplayEventProgressMessage { userId = 42, eventId = kReplayEvent, eventStartTime = now - 60, currentNumberOfReplayEventTokens = 40 };
            GameData.Load(("UserInfo", GameData.User(42, 5)), ("ReplayEvents", new ReplayEventListMessage { values = new[] { replayEvent } }),
                ("ReplayEventProgress", new ReplayEventProgressListMessage { values = new[] { progress } }));
            GameBoard.FinishStart();
            ReplayEventManager.Instance.ReplayLevelProgress = new Dictionary<int, ReplayEventManager.PassFailCount>();
            ReplayEventManager.Instance.CurrentReplayLevels = new List<int> { kReplayLevel };
        }

        // A level outside the replay set is counted, lost or won, but earns nothing and tells the
        // server nothing.
        [Fact]
        public void OtherLevelIsCountedButEarnsNoTokens()
        {
            StartWithReplayEvent();
            ReplayEventManager manager = ReplayEventManager.Instance;

            manager.CompleteReplayLevel(kReplayLevel + 1, false);

            Assert.Equal(1, manager.ReplayLevelProgress[kReplayLevel + 1].failCount);
            Assert.Equal(40, manager.GetCachedReplayEventProgress(manager.GetCurrentReplayEvent()));
            Assert.Empty(Queued());
        }
    }
}
