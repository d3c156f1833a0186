/*
 * Acts as the central singleton for the replay event feature. It picks the running or previous
 * event from the registered event dictionary, adds tokens and rewards through the progress
 * dictionary, and decides whether a league notice should be shown. The per-user replay level list,
 * level cooldowns and pass/fail counts are loaded lazily from PlayerPrefsX on first read and
 * written back only when the matching property is assigned. Game-specific choices such as rewards,
 * tutorials and league names go to an IReplayEventDelegate supplied through SetupWithDelegate.
 * Some methods skip it when it is missing; others call it directly and need it set first.
 */
using System.Collections.Generic;
using System.Collections;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.AppConstants;
using Belsavel.Rewards;

namespace Belsavel.ReplayEvent {

public class ReplayEventManager {
	/// <summary>
	/// Pass and fail tallies for one replay level; because this is a struct, changing a copy read
	/// from ReplayLevelProgress does not change the stored entry.
	/// </summary>
	public struct PassFailCount
	{
		public int passCount;
		public int failCount;
	}

	/// <summary>
	/// Prefs keys; each dictionary is stored as parallel arrays under separate keys, matched by
	/// index.
	/// </summary>
	private const string USER_REPLAY_LEVELS = "userReplayLevels";
	private const string USER_COOLDOWN_LEVELS_KEYS = "userCooldownLevelsKeys";
	private const string USER_COOLDOWN_LEVELS_VALUES = "userCooldownLevelsValues"; 
	private const string USER_REPLAY_PROGRESS_KEYS = "userReplayProgressKeys"; 
	private const string USER_REPLAY_PROGRESS_PASS_VALUES = "userReplayProgressPassValues"; 
	private const string USER_REPLAY_PROGRESS_FAIL_VALUES = "userReplayProgressFailValues";
	public const string USER_REPLAY_LAST_VIEWED_RANK = "userReplayLastViewedRank";
	public const string USER_REPLAY_LAST_VIEWED_WEEK = "userReplayLastViewedWeek";
	private static ReplayEventManager _instance;
	private List<int> _currentReplayLevels;
	private Dictionary<int, long> _cooldownLevelDictionary;
	private Dictionary<int, PassFailCount> _replayLevelProgress;
	private List<IReward> _receivedRewards;
	private IReplayEventDelegate _eventDelegate;
	public long startReplayEventLevelTime;

	public static ReplayEventManager Instance
	{
		get
		{
			// Created on first access and reused afterwards.
			if (_instance == null)
			{
				_instance = new ReplayEventManager();
			}
			return _instance;
		}
	}

	public List<IReward> ReceivedRewards	
	{
		get
		{
			// Created on first access; GainCachedReplayEventProgress appends every granted reward
			// here, and nothing in this class clears it.
			if (_receivedRewards == null)
			{
				_receivedRewards = new List<IReward>();
			}

			return _receivedRewards;
		}
	}

	public void SetupWithDelegate(IReplayEventDelegate eventDelegate)
	{
		_eventDelegate = eventDelegate;
	}

	
	public IReplayEvent GetCurrentReplayEvent()
	{
		return GetReplayEvent(TimeUtils.Now);
	}

	/// <summary>
	/// Returns the first event whose start-to-end range contains the time, both ends inclusive, or
	/// null when none matches; overlapping events resolve by the dictionary's enumeration order.
	/// Example: for an event spanning 100 to 200, times 100 and 200 match but 201 does not.
	/// </summary>
	public IReplayEvent GetReplayEvent(long time) 
	{
		IEnumerator replayEvents = ReplayEventDictionaryFactory.GetReplayEventDictionary().GetEnumerator();
		if (replayEvents != null)
		{
			while (replayEvents.MoveNext())
			{
				IReplayEvent item = replayEvents.Current as IReplayEvent;
				if(time >= item.StartTime && time <= item.EndTime)
				{
					return item;
				}
			}
		}
		return null;
	}

	public IReplayEvent GetPreviousReplayEvent()
	{
		IReplayEvent previousReplayEvent = null;
		long replayEventTime = TimeUtils.Now;

		IEnumerator replayEvents = ReplayEventDictionaryFactory.GetReplayEventDictionary().GetEnumerator();
		// Starting at -1 lets any event with a non-negative end time before now be chosen, and the
		// strict comparison keeps the first of events that share an end time. Example: with events
		// ending at 100, 200 and 300 and now at 250, the one ending at 200 is returned.
		long prevEndTime = -1;
		while (replayEvents.MoveNext())
		{
			IReplayEvent item = replayEvents.Current as IReplayEvent;
			if(item.EndTime < replayEventTime && item.EndTime > prevEndTime)
			{
				previousReplayEvent = item;
				prevEndTime = item.EndTime;
			}
		}

		return previousReplayEvent;
	}
	
	/// <summary>
	/// Counts events whose start is strictly before now, so a running event is counted along with
	/// past ones; TimeUtils.Now is read again for each item.
	/// </summary>
	public int NumberOfEventsUntilNow()
	{
		int result = 0;
		
		IEnumerator replayEvents = ReplayEventDictionaryFactory.GetReplayEventDictionary().GetEnumerator();
		
		while (replayEvents.MoveNext())
		{
			IReplayEvent item = replayEvents.Current as IReplayEvent;
			if (item.StartTime < TimeUtils.Now)
			{
				result++;
			}
		}
		
		return result;
	}

	/// <summary>
	/// Loaded from prefs once; in-place edits to the returned list stay in memory only, because the
	/// save happens only when the property is assigned.
	/// </summary>
	public List<int> CurrentReplayLevels
	{
		get
		{
			if (_currentReplayLevels == null)
			{
				int[] arr = PlayerPrefsX.GetIntArray(USER_REPLAY_LEVELS);
				if(arr != null)
				{
					_currentReplayLevels = new List<int>(arr);
				}
				else
				{
					_currentReplayLevels = new List<int>();
				}
			}
			return _currentReplayLevels;
		}
		set
		{
			_currentReplayLevels = value;
	
			SaveReplayLevelList();
		}
	}

	public Dictionary<int, long> CooldownLevelDictionary
	{
		get
		{
			if (_cooldownLevelDictionary == null)
			{
				_cooldownLevelDictionary = new Dictionary<int, long>();
				int[] keyArray = PlayerPrefsX.GetIntArray(USER_COOLDOWN_LEVELS_KEYS);
				long[] valArray = PlayerPrefsX.GetLongArray(USER_COOLDOWN_LEVELS_VALUES);
				if (keyArray != null && valArray != null)
				{
					// Only as many pairs as the shorter array holds are read, and a repeated key
					// makes Add throw.
					for (int i = 0; i < System.Math.Min(keyArray.Length, valArray.Length); i++)
					{
						_cooldownLevelDictionary.Add(keyArray[i], valArray[i]);
					}
				}
			}
			return _cooldownLevelDictionary;
		}
		set
		{
			_cooldownLevelDictionary = value;
			SaveCooldowns();
		}
	}

	public Dictionary<int, PassFailCount> ReplayLevelProgress
	{
		get
		{
			if (_replayLevelProgress == null)
			{
				_replayLevelProgress = new Dictionary<int, PassFailCount>();
				int[] keyArray = PlayerPrefsX.GetIntArray(USER_REPLAY_PROGRESS_KEYS);
				int[] passArray = PlayerPrefsX.GetIntArray(USER_REPLAY_PROGRESS_PASS_VALUES);
				int[] failArray = PlayerPrefsX.GetIntArray(USER_REPLAY_PROGRESS_FAIL_VALUES);
				if (keyArray != null && passArray != null && failArray != null)
				{
					// Reads only as far as the shortest of the three arrays, so key, pass and fail
					// values stay aligned by index.
					for (int i = 0; i < System.Math.Min(keyArray.Length, System.Math.Min(passArray.Length, failArray.Length)); i++)
					{
						PassFailCount count;
						count.passCount = passArray[i];
						count.failCount = failArray[i];
						_replayLevelProgress.Add(keyArray[i], count);
					}
				}
			}
			return _replayLevelProgress;
		}
		set
		{
			_replayLevelProgress = value;
			SaveReplayLevelProgress();
		}
	}

	private void SaveReplayLevelList()
	{
		PlayerPrefsX.SetIntArray(USER_REPLAY_LEVELS, _currentReplayLevels.ToArray());
	}

	private void SaveCooldowns()
	{
		// Flattens the dictionary into two arrays in enumeration order, keeping each key and value
		// at the same index so the getter can pair them again.
		int[] keyArray = new int[_cooldownLevelDictionary.Count];
		long[] valArray = new long[_cooldownLevelDictionary.Count];
		int index = 0;
		foreach (KeyValuePair<int, long> cooldownLevel in _cooldownLevelDictionary)
		{
			keyArray[index] = cooldownLevel.Key;
			valArray[index] = cooldownLevel.Value;
			index++;
		}

		PlayerPrefsX.SetIntArray(USER_COOLDOWN_LEVELS_KEYS, keyArray);
		PlayerPrefsX.SetLongArray(USER_COOLDOWN_LEVELS_VALUES, valArray);
	}

	private void SaveReplayLevelProgress()
	{
		int[] keyArray = new int[_replayLevelProgress.Count];
		int[] passArray = new int[_replayLevelProgress.Count];
		int[] failArray = new int[_replayLevelProgress.Count];
		int index = 0;
		foreach (KeyValuePair<int, PassFailCount> replayLevel in _replayLevelProgress)
		{
			keyArray[index] = replayLevel.Key;
			PassFailCount count = replayLevel.Value;
			passArray[index] = count.passCount;
			failArray[index] = count.failCount;
			index++;
		}

		PlayerPrefsX.SetIntArray(USER_REPLAY_PROGRESS_KEYS, keyArray);
		PlayerPrefsX.SetIntArray(USER_REPLAY_PROGRESS_PASS_VALUES, passArray);
		PlayerPrefsX.SetIntArray(USER_REPLAY_PROGRESS_FAIL_VALUES, failArray);
	}

	public void CompleteReplayLevel(int levelId, bool levelSuccess = true)
	{
		if (_eventDelegate != null)
		{
			_eventDelegate.CompleteReplayLevel(levelId, levelSuccess);
		}
	}
	
	public void UpdateCooldowns()
	{
		if (_eventDelegate != null)
		{
			_eventDelegate.UpdateCooldowns();
		}
	}

	public void UpdateReplayLevelSet()
	{
		if (_eventDelegate != null)
		{
			// Cooldowns are refreshed before the level set is rebuilt, and neither runs without a
			// delegate.
			UpdateCooldowns();
			_eventDelegate.UpdateReplayLevelSet();
		}
	}

	public void GainCachedReplayEventProgress(IReplayEvent replayEvent, int progressGained)
	{
		// Looked up by the event's start time and id, the two keys the progress dictionary groups
		// records by.
		ReplayEventProgress progress = ReplayEventProgressDictionaryFactory.GetReplayEventProgressDictionary().GetEventProgress(replayEvent.StartTime, replayEvent.EventId);
		if (progress == null)
		{
			// A new record starts at zero tokens and takes its start time from the event
			// dictionary; it is registered so later calls find and add to it.
			progress = new ReplayEventProgress(replayEvent.EventId);
			ReplayEventProgressDictionaryFactory.GetReplayEventProgressDictionary().AddEventProgress(progress);
		}
		progress.CurrentNumberOfReplayEventTokens += progressGained;
		// Marks where this call's rewards begin; e.g. with 2 rewards already held and 3 returned
		// by the delegate, indices 2 to 4 are the ones applied below.
		int firstNewRewardIndex = ReceivedRewards.Count;
		// The delegate receives the new running total and the amount just gained; it is called
		// without a null check, so SetupWithDelegate must have run first.
		ReceivedRewards.AddRangeIfNotNull(_eventDelegate.RewardsForProgress(replayEvent, progress.CurrentNumberOfReplayEventTokens, progressGained));

		// Applies only the entries added by this call. Entries kept from earlier calls stay in the
		// list, since it is not cleared here.
		for (int i = firstNewRewardIndex; i < ReceivedRewards.Count; i++)
		{
			ReceivedRewards[i].Apply();
		}

	}
	
	public int GetCachedReplayEventProgress(IReplayEvent replayEvent)
	{
		if(replayEvent == null)
		{
			return 0;
		}
		ReplayEventProgress progress = ReplayEventProgressDictionaryFactory.GetReplayEventProgressDictionary().GetEventProgress(replayEvent.StartTime, replayEvent.EventId);
		if (progress == null)
		{
			return 0;
		}
		
		return progress.CurrentNumberOfReplayEventTokens;
	}
	
	public bool IsReplayLevel(IReplayEvent replayEvent, int levelId)
	{
		// A level counts only while an event is given, its payer buckets are set and the id is in
		// the saved CurrentReplayLevels list.
		return (replayEvent != null && replayEvent.ReplayEventPayerBuckets != null && CurrentReplayLevels.Contains(levelId));
	}

	public int GetUserLeague()
	{
		return UserReplayEventLeaderboardInfo.Instance.getUserLeague();
	}

	public string GetNameForLeagueId(int leagueId)
	{
		// Calls the delegate without a null check, so SetupWithDelegate must have run first.
		return _eventDelegate.NameForLeagueId(leagueId);
	}

	public int TutorialIdToPlay()
	{
		if (_eventDelegate != null)
		{
			return _eventDelegate.TutorialIdToPlay();
		}
		
		return 0;
	}

	public int GiveFreeTokensTutorialIdToPlay()
	{
		if (_eventDelegate != null)
		{
			return _eventDelegate.GiveFreeTokensTutorialIdToPlay();
		}
		return 0;
	}

	public bool ShouldShowReplayEventIntroDialog()
	{
		return (_eventDelegate != null && _eventDelegate.ShouldShowReplayEventIntroDialog());
	}

	public void ReplayEventIntroDialogShown()
	{
		if (_eventDelegate != null)
		{
			_eventDelegate.ReplayEventIntroDialogShown();
		}
	}
	public bool GetReplayEventLeaderboardProgress(bool forceLoad = false)
	{
		// Calls the delegate without a null check, so SetupWithDelegate must have run first.
		return _eventDelegate.GetLeaderboardProgress(forceLoad);
	}

	public bool LeagueAdvancementChanged(int currentWeek)
	{	   
		int lastViewedRank = GetLastViewedRank();
		int lastViewedWeek = GetLastViewedWeek();

		ReplayEventProgressLeaderboard bucketedList = ReplayEventProgressLeaderboard.Instance;
		// If leaderboard data has arrived but has not been ranked into the bucketed list, ranking
		// is done here so the user's rank can be found.
		if (bucketedList.HasData() && bucketedList.BucketedList.Count == 0)
		{
			bucketedList.RankAllLists();
		}
		List<ReplayEventLeaderboardUser> list = bucketedList.BucketedList;
		// Stays 0 when the user is not in the list; if the id appears more than once, the last
		// match wins.
		int userRank = 0;
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].userMessage.userId == UserInfo.Instance.Id)
			{
				userRank = list[i].rank;
			}
		}


		// Ranks are compared only when the stored week equals currentWeek; any other stored week
		// gives false.
		if (lastViewedWeek == currentWeek)
		{
			LeagueAdvancement lastViewedAdvancement =  GetLeagueAdvancementForRank(lastViewedRank);
			LeagueAdvancement currentAdvancement = GetLeagueAdvancementForRank(userRank);

			// Only the advancement category counts: with a promotion threshold of 5 and a demotion
			// threshold of 20, moving from rank 2 to 4 stays Promotion and gives false, while
			// moving from 4 to 6 gives true.
			if (lastViewedAdvancement != currentAdvancement)
			{
				return true;
			}
		}

		return false;
	}

	public LeagueAdvancement GetLeagueAdvancementForRank(int rank)
	{
		// Both thresholds depend on the user's current league and are looked up in the shared
		// constants.
		int userLeague = UserReplayEventLeaderboardInfo.Instance.getUserLeague();
		int promotionThreshold = SharedConstants.Instance.ReplayEventPromotions.GetValueOrDefault(userLeague);
		int demotionThreshold = SharedConstants.Instance.ReplayEventDemotions.GetValueOrDefault(userLeague);

		// Promotion is tested first, so it wins if the thresholds overlap. Example with promotion
		// 3 and demotion 10: rank 1 promotes, rank 5 stays and rank 10 demotes.
		LeagueAdvancement advancement = LeagueAdvancement.LeagueSame;
		if (rank < promotionThreshold)
		{
			advancement = LeagueAdvancement.LeaguePromotion;
		}
		else if (rank >= demotionThreshold)
		{
			advancement = LeagueAdvancement.LeagueDemotion;
		}

		return advancement;
	}

	public bool ShouldShowLeagueNotice( int week )
	{
		// Short-circuits, so league state is examined only while an event is running.
		return 	Instance.GetCurrentReplayEvent() != null &&
				Instance.LeagueAdvancementChanged(week); // LeagueChanged
	}

	/// <summary>
	/// Static accessors over the last-viewed prefs keys; nothing in this class writes them, so the
	/// viewed rank and week must be stored by the caller.
	/// </summary>
	public static int GetLastViewedRank()
	{
		return PlayerPrefsX.GetInt(USER_REPLAY_LAST_VIEWED_RANK);
	}

	public static int GetLastViewedWeek()
	{
		return PlayerPrefsX.GetInt(USER_REPLAY_LAST_VIEWED_WEEK);
	}

	public static void SetLastViewedRank(int rank)
	{
		PlayerPrefsX.SetInt(USER_REPLAY_LAST_VIEWED_RANK, rank);
	}

	public static void SetLastViewedWeek(int week)
	{
		PlayerPrefsX.SetInt(USER_REPLAY_LAST_VIEWED_WEEK, week);
	}
}
}
