/*
 * Callbacks a replay event feature calls on its host: finishing a replay level, refreshing
 * cooldowns and the level set, league names, tutorial ids, the intro dialog, leaderboard loading,
 * and the rewards owed for progress gained.
 */
using System.Collections.Generic;
using Belsavel.ReplayEvent;
using Belsavel.Rewards;

namespace Belsavel.ReplayEvent
{
	public interface IReplayEventDelegate
	{
		void CompleteReplayLevel(int levelId, bool levelSuccess);
		void UpdateCooldowns();
		void UpdateReplayLevelSet();
		string NameForLeagueId(int leagueId);
		int TutorialIdToPlay();
		int GiveFreeTokensTutorialIdToPlay();
		bool ShouldShowReplayEventIntroDialog();
		void ReplayEventIntroDialogShown();
		bool GetLeaderboardProgress(bool forceLoad);
		List<IReward> RewardsForProgress(IReplayEvent replayEvent, int currentProgress, int progressGained);
	}
}
