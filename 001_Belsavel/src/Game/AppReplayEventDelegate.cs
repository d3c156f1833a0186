using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Puzzle;
using Belsavel.ReplayEvent;
using Belsavel.Rewards;

namespace Belsavel.Game
{
    /// <summary>
    /// The app's rules of the replay event, which ReplayEventManager hands its decisions to: a replay
    /// level played earns the running event's tokens (as its payer buckets give for a win or a loss)
    /// and the item rewards of each token threshold crossed, and the server is told by a
    /// ReplayEventProgressChangeEventMessage; levels on cooldown leave the replay set until it ends.
    /// </summary>
    public class AppReplayEventDelegate : IReplayEventDelegate
    {
        const string kIntroDialogSeenWeek = "userReplayIntroDialogSeenWeek";
        const string kLeagueNameKey = "REPLAY_EVENT:LEAGUE_";

        ReplayEventManager Manager
        {
            get { return ReplayEventManager.Instance; }
        }

        /// <summary>
        /// Every play is counted, passed or failed; only a replay level of the running event earns
        /// tokens. The rewards kept from the level before are dropped, so only this level's are
        /// applied.
        /// </summary>
        public void CompleteReplayLevel(int levelId, bool levelSuccess)
        {
            Dictionary<int, ReplayEventManager.PassFailCount> levelProgress = Manager.ReplayLevelProgress;
            ReplayEventManager.PassFailCount count = levelProgress.GetValueOrDefault(levelId);
            if (levelSuccess)
            {
                count.passCount++;
            }
            else
            {
                count.failCount++;
            }
            levelProgress[levelId] = count;
            Manager.ReplayLevelProgress = levelProgress;

            IReplayEvent replayEvent = Manager.GetCurrentReplayEvent();
            if (!Manager.IsReplayLevel(replayEvent, levelId))
            {
                return;
            }

            ReplayEventPayerBucketsMessage buckets = replayEvent.ReplayEventPayerBuckets;
            int progressGained = levelSuccess ? buckets.winMultiplier : buckets.loseMultiplier;
            Manager.ReceivedRewards.Clear();
            Manager.GainCachedReplayEventProgress(replayEvent, progressGained);

            ReplayEventProgressChangeEventMessage progressChange = new ReplayEventProgressChangeEventMessage();
            progressChange.level = levelId;
            progressChange.eventId = replayEvent.EventId;
            progressChange.startTime = (int)replayEvent.StartTime;
            progressChange.progressGained = progressGained;
            progressChange.rewardThresholds.AddRange(ThresholdsCrossed(replayEvent, Manager.GetCachedReplayEventProgress(replayEvent), progressGained));
            progressChange.enterLevelTime = (int)Manager.startReplayEventLevelTime;
            progressChange.userLevel = UserInfo.Instance.Level;
            progressChange.league = Manager.GetUserLeague();
            progressChange.QueueEvent();
        }

        /// <summary>
        /// The event's token thresholds passed on the way from the progress before to the current
        /// one: with 40 tokens gaining 15, "50" is crossed and "40" and "60" are not.
        /// </summary>
        List<string> ThresholdsCrossed(IReplayEvent replayEvent, int currentProgress, int progressGained)
        {
            List<string> thresholds = new List<string>();
            if (replayEvent.Rewards == null || replayEvent.Rewards.tokenRewardsMessage == null)
            {
                return thresholds;
            }

            foreach (string threshold in replayEvent.Rewards.tokenRewardsMessage.data.Keys)
            {
                int tokens = int.Parse(threshold);
                if (tokens > currentProgress - progressGained && tokens <= currentProgress)
                {
                    thresholds.Add(threshold);
                }
            }
            return thresholds;
        }

        public List<IReward> RewardsForProgress(IReplayEvent replayEvent, int currentProgress, int progressGained)
        {
            List<IReward> rewards = new List<IReward>();
            foreach (string threshold in ThresholdsCrossed(replayEvent, currentProgress, progressGained))
            {
                // A threshold without items comes with no values.
                PuzzleItemRewardMessage[] items = replayEvent.Rewards.tokenRewardsMessage.data[threshold].values;
                for (int i = 0; items != null && i < items.Length; i++)
                {
                    rewards.Add(new AppItemReward(items[i].itemId, items[i].itemQuantity, true, false));
                }
            }
            return rewards;
        }

        /// <summary>
        /// A cooldown holds the time it ends.
        /// </summary>
        public void UpdateCooldowns()
        {
            Dictionary<int, long> cooldowns = Manager.CooldownLevelDictionary;
            foreach (int levelId in new List<int>(cooldowns.Keys))
            {
                if (cooldowns[levelId] <= TimeUtils.Now)
                {
                    cooldowns.Remove(levelId);
                }
            }
            Manager.CooldownLevelDictionary = cooldowns;
        }

        public void UpdateReplayLevelSet()
        {
            Dictionary<int, long> cooldowns = Manager.CooldownLevelDictionary;
            Manager.CurrentReplayLevels = Manager.CurrentReplayLevels.FindAll(levelId => !cooldowns.ContainsKey(levelId));
        }

        public string NameForLeagueId(int leagueId)
        {
            return AppStrings.Instance.StringForKey(kLeagueNameKey + leagueId);
        }

        /// <summary>
        /// The running event's tutorial for inside a replay level once one has been entered, else
        /// its world map tutorial; none without an event.
        /// </summary>
        public int TutorialIdToPlay()
        {
            IReplayEvent replayEvent = Manager.GetCurrentReplayEvent();
            if (replayEvent == null)
            {
                return 0;
            }
            return Manager.startReplayEventLevelTime != 0 ? replayEvent.InGameTutorialId : replayEvent.WorldMapTutorialId;
        }

        /// <summary>
        /// Free tokens are shown to a player who has none in the running event.
        /// </summary>
        public int GiveFreeTokensTutorialIdToPlay()
        {
            IReplayEvent replayEvent = Manager.GetCurrentReplayEvent();
            if (replayEvent == null || Manager.GetCachedReplayEventProgress(replayEvent) != 0)
            {
                return 0;
            }
            return replayEvent.GiveFreeTokensTutorialId;
        }

        /// <summary>
        /// Once a week: the week is the number of events started so far.
        /// </summary>
        public bool ShouldShowReplayEventIntroDialog()
        {
            return Manager.GetCurrentReplayEvent() != null && PlayerPrefsX.GetInt(kIntroDialogSeenWeek) != Manager.NumberOfEventsUntilNow();
        }

        public void ReplayEventIntroDialogShown()
        {
            int week = Manager.NumberOfEventsUntilNow();
            PlayerPrefsX.SetInt(kIntroDialogSeenWeek, week);

            ReplayEventIntroDialogSeenChangeEventMessage introSeen = new ReplayEventIntroDialogSeenChangeEventMessage();
            introSeen.week = week;
            introSeen.QueueEvent();
        }

        /// <summary>
        /// Asks the server for the leaderboard unless it is loaded and no reload is forced; true when
        /// asked.
        /// </summary>
        public bool GetLeaderboardProgress(bool forceLoad)
        {
            if (!forceLoad && ReplayEventProgressLeaderboard.Instance.HasData())
            {
                return false;
            }
            StormAPI.Instance.PerformRequest(new GetReplayEventLeaderboardMessage());
            return true;
        }
    }
}
