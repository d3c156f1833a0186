/*
 * Wraps one QuestMessage as a live quest. The constructor builds the quest's task list,
 * requirement matchers and reward list from that message, and most properties read the message
 * directly. Completion and expiry are not stored on this object; they are looked up on each call
 * in the shared quest progress model by quest id, so any Quest objects with the same id see the
 * same state. CanStart checks expiry, completion, parents and matchers. Start starts every task,
 * tells QuestManager, then tries to complete at once. CompleteIfPossible stops the tasks and hands
 * off to QuestManager.QuestComplete, and OnQuestCompleted applies the rewards.
 */
using System.Collections.Generic;
using System;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Currency;
using Belsavel.Rewards;
using UnityEngine;
namespace Belsavel.Quests
{
	[System.Serializable]
	public class Quest : IQuest, IRewardDescriptor
	{
		/// <summary>
		/// SetRewards hands this object to the reward factory as its descriptor, so _message must
		/// be assigned before it runs or every reward property would read from nothing.
		/// </summary>
		public Quest(QuestMessage message)
		{
			_message = message;
			
			SetQuestTasks();
			SetMatchers();
			SetRewards();
		}
		
		#region IQuest
		
		public int Cash
		{
			get { return _message.rewardCash; }
		}
		
		public int Cash2
		{
			get { return _message.rewardSecondary; }
		}
		
		public int Experience
		{
			get { return _message.rewardExperience; }
		}
		
		public int FavorPoints
		{
			get { return _message.rewardFavorPoints; }
		}
		
		public int Food
		{
			get { return _message.rewardFood; }
		}
		
		public int Stars
		{
			get { return _message.rewardStars; }
		}
		
		public int Energy
		{
			get { return _message.rewardEnergy; }
		}	
		
		public int ItemId
		{
			get { return _message.rewardItemId; }
		}
		
		public int ItemQuantity
		{
			get { return _message.rewardItemQuantity; }
		}
		
		/// <summary>
		/// Built by the message on every read rather than stored on the quest.
		/// </summary>
		public ICurrencyReward CurrencyReward
		{
			get { return _message.GetCurrencyReward(); }
		}
		
		/// <summary>
		/// Fixed answers given to the reward factory through IRewardDescriptor: quest item rewards
		/// are always applied, and storage capacity is never checked.
		/// </summary>
		public bool ApplyItemReward
		{
			get { return true; }
		}
		
		public bool CheckStorageCapacity
		{
			get { return false; }
		}
		
		public int UnlockItemId
		{
			get { return _message.rewardUnlockItemId; }
		}
		
		public int UnlockCraftId
		{
			get { return _message.rewardUnlockCraftId; }
		}
		
		public int UnlockExpansionId
		{
			get { return  _message.rewardUnlockExpansionId; }
		}
		
		public string Title
		{
			get { return _message.title; }
		}
		
		public string AchievementId
		{
			get { return _message.achievementId; }
		}
		
		public int Id
		{
			get { return _message.questId; }
		}
		
		public List<IQuestTask> Tasks
		{
			get { return _questTasks; }
		}
		
		public List<IReward> Rewards
		{
			get { return _rewards; }
		}
		
		/// <summary>
		/// Built on the first read from QuestManager's quest map, then cached for the life of this
		/// object. Quests added to the map later are not picked up. Child ids missing from the map
		/// are skipped, and a null childIds array gives an empty list.
		/// </summary>
		public List<IQuest> Children
		{
			get
			{
				if ( _cachedChildren != null )
				{
					return _cachedChildren;
				}
				
				_cachedChildren = new List<IQuest>();
				Dictionary<int, IQuest> questMap = QuestManager.Instance.QuestMap; 
				foreach ( int childId in this.GetData().childIds ?? new int[0] )
				{
					if ( !questMap.ContainsKey( childId ) )
					{
						continue;
					}
					
					IQuest childQuest = questMap[childId];
					_cachedChildren.Add( childQuest );
				}
				
				return _cachedChildren;
			}
		}
		
		/// <summary>
		/// Any one incomplete task blocks completion. A quest with no tasks returns true at once.
		/// </summary>
		public bool CanComplete()
		{
			foreach ( IQuestTask task in _questTasks )
			{
				if ( !task.IsComplete() )
				{
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Expiry is recorded first, so a timed quest past its deadline is marked expired and
		/// stopped instead of completed. Tasks are stopped before QuestManager.QuestComplete is
		/// called.
		/// </summary>
		public void CompleteIfPossible()
		{
			SetExpiredIfNeeded();
			if ( IsComplete || IsExpired || !CanComplete() )
			{
				return;
			}
			
			Stop();
			QuestManager.Instance.QuestComplete(this);
		}
		
		/// <summary>
		/// Only applies rewards. The complete flag read by IsComplete lives in the progress model
		/// and is not set here.
		/// </summary>
		public void OnQuestCompleted()
		{
			GiveRewards();
		}
		
		public bool IsGuided
		{
			get { return _message.customType == (int) QuestMessage.CustomType.GUIDED; }
		}
		
		public bool IsTutorial
		{
			get { return _message.customType == (int) QuestMessage.CustomType.TUTORIAL; }
		}
		
		/// <summary>
		/// A quest with no progress entry counts as incomplete.
		/// </summary>
		public bool IsComplete
		{
			get
			{
				QuestProgressMessage questProgress = GameContextModel<SharedQuestProgressMapMessage, QuestProgressDictionary>.Instance[_message.questId];
				return questProgress != null && questProgress.isComplete;
			}
		}
		
		public bool IsVisible
		{
			get
			{
				// Only display quests that have the given types.
				if ( _message.customType != (int) QuestMessage.CustomType.NORMAL && _message.customType != (int) QuestMessage.CustomType.FEATURED && _message.customType != (int) QuestMessage.CustomType.RECURRING )
				{
					return false;
				}

				// Only display a timed quest if it hasn't expired
				if ( IsExpired && !HasExpiredView )
				{
					return false;
				}
			
				return true;
			}
		}
		
		/// <summary>
		/// Bit flags. The comparer sorts higher values first, so Expired (1) ranks below every
		/// quest that has any other flag.
		/// </summary>
		private enum QuestDisplayOrder
		{
			Normal = 0x0000,
			Expired = 0x0001,
			Timed = 0x0002,
			Recurring = 0x0004,
			Featured = 0x0008,
			New = 0x0010,
			CrossPromo = 0x0020,
			Guided = 0x0040
		}
	
		/// <summary>
		/// An expired quest returns Expired alone and drops every other bit. Otherwise the bits are
		/// ORed. For example, a new featured quest gives 0x10|0x08 = 24, which outranks a recurring
		/// timed quest at 0x04|0x02 = 6. Any guided quest (64) outranks every non-guided one,
		/// because 64 exceeds the sum of all lower bits (63).
		/// </summary>
		public int DisplayOrderFlag
		{
			get
			{
				if ( IsExpired ) return (int)QuestDisplayOrder.Expired;
				
				var displayOrderFlag = 0;
				if ( IsGuided ) displayOrderFlag |= (int)QuestDisplayOrder.Guided;
				
				if ( IsCrossPromoQuest ) displayOrderFlag |= (int)QuestDisplayOrder.CrossPromo;
				if ( IsNew ) displayOrderFlag |= (int)QuestDisplayOrder.New;
				if ( IsFeatured ) displayOrderFlag |= (int)QuestDisplayOrder.Featured;
				if ( IsRecurring ) displayOrderFlag |= (int)QuestDisplayOrder.Recurring;
				if ( IsTimeDependent ) displayOrderFlag |= (int)QuestDisplayOrder.Timed;

				return displayOrderFlag;
			}
		}
		
		/// <summary>
		/// The list is made once, at construction. GiveRewards applies it in list order each time
		/// OnQuestCompleted runs.
		/// </summary>
		private void SetRewards()
		{
			_rewards = RewardFactoryManager.GetFactory().MakeRewardsWithDescriptor(this);
		}
		
		/// <summary>
		/// Give out the rewards for this quest
		/// </summary>
		private void GiveRewards()
		{
			foreach ( IReward reward in _rewards )
			{
				reward.Apply();
			}
		}
		
		#endregion
		
		#region Start and complete quests
		
		/// <summary>
		/// Check if this quest can be started
		/// </summary>
		public bool CanStart()
		{
			// SetExpiredIfNeeded may persist expiry and stop tasks before the checks. Because &&
			// binds tighter than ||, the parent test applies only to non-root quests. The matchers
			// are consulted only when every earlier test passes.
			SetExpiredIfNeeded();
			if ( IsComplete || !ShouldShowExpired || !IsRoot() && !ParentsAreComplete() )
			{
				return false;
			}
			return RequirementsAreMet();
		}
		
		/// <summary>
		/// A quest that has not expired always passes. An expired quest passes only if it already
		/// has a progress entry and its message enables the expiration view, so an expired quest
		/// with no progress is never offered.
		/// </summary>
		private bool ShouldShowExpired
		{
			get
			{
				QuestProgressMessage progress = GameContextModel<SharedQuestProgressMapMessage, QuestProgressDictionary>.Instance[_message.questId];
				if ( IsExpired )
				{
					return progress != null && HasExpiredView;
				}
				
				return true;
			}
		}
		
		/// <summary>
		/// Start this quest and all of its tasks
		/// </summary>
		public void Start()
		{
			// Tasks are started before QuestManager is notified.
			foreach ( var task in _questTasks )
			{
				task.Start();
			}
			
			QuestManager.Instance.QuestStarted(this);
			
			// If the player has completed all the tasks for the quest while the quest is in the process of being starting,
			// we want to complete it. So special-case here
			CompleteIfPossible();
		}
		
		/// <summary>
		/// Remove all the listeners for each quest task
		/// </summary>
		public void Stop()
		{
			foreach ( var task in _questTasks )
			{
				task.Stop();
			}
		}
		
		/// <summary>
		/// Only time-dependent quests are affected. The expired flag is written only when a
		/// progress entry exists and is not already flagged. Stop still runs on every call while
		/// the quest is expired.
		/// </summary>
		private void SetExpiredIfNeeded()
		{
			if ( !IsTimeDependent || !this.IsExpired )
			{
				return;
			}
			
			QuestProgressMessage progress = GameContextModel<SharedQuestProgressMapMessage, QuestProgressDictionary>.Instance.GetProgressForQuest( this.Id );
			if ( progress != null && !progress.isExpired )
			{
				GameContextModel<SharedQuestProgressMapMessage, QuestProgressDictionary>.Instance.SetExpired( this.Id );
			}
			this.Stop();
		}
		
		
		#endregion
		
		#region Quest Level Requirements
		
		/// <summary>
		/// Check if this quest is not dependent on the completion of any other quests
		/// </summary>
		public bool IsRoot()
		{
			// Null and empty arrays count the same for both parent lists.
			return ( _message.parentIds == null || _message.parentIds.Length == 0 ) && ( _message.orParentIds == null || _message.orParentIds.Length == 0 );
		}
		
		/// <summary>
		/// Check if the parents needed for this quest are fulfilled (which to say, they are completed)
		/// </summary>
		private bool ParentsAreComplete()
		{		
			// The AND list takes precedence: when parentIds is non-empty, orParentIds is never
			// examined. In the OR list, ids that fail to load are skipped and one complete parent
			// is enough, so a list whose ids all fail to load returns false.
			if ( _message.parentIds != null && _message.parentIds.Length > 0 )
			{
				foreach ( int parentId in _message.parentIds )
				{
					// Get all the parents, regardless if the player can receive them or not
					IQuest parentQuest = Singleton<QuestManager>.Instance.LoadQuestById( parentId );
					
					// A parent that doesn't exist can't be complete
					if ( parentQuest == null )
					{
						return false;
					}
		
					// Check if the parent is in the complete list
					if ( !parentQuest.IsComplete )
					{
						return false;
					}
				}
				return true;
			}
			
			if ( _message.orParentIds != null && _message.orParentIds.Length > 0 )
			{
				foreach ( int parentId in _message.orParentIds )
				{
					// Get all the parents, regardless if the player can receive them or not
					IQuest parentQuest = Singleton<QuestManager>.Instance.LoadQuestById( parentId );
					
					// If the quest doesn't exist, ignore it
					if ( parentQuest == null )
					{
						continue;
					}
		
					// Check if the parent is in the complete list
					if ( parentQuest.IsComplete )
					{
						return true;
					}
				}
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Check if the all the requirements for this quest are met
		/// </summary>
		private bool RequirementsAreMet()
		{
			// Every matcher must pass. With no matchers, which happens when all the relevant
			// message fields are zero, the result is true.
			foreach ( IRequirementMatcher requirementMatcher in _requirementMatchers )
			{
				if ( !requirementMatcher.Matches() )
				{
					return false;
				}
			}
			
			return true;
		}
		
		#endregion
		
		#region Internal
		
		public QuestMessage GetData()
		{
			return _message;
		}
		
		/// <summary>
		/// Return the task with the given index
		/// </summary>
		public IQuestTask GetTaskWithIndex(int taskIndex)
		{
			// Linear search. The first task with a matching TaskIndex is returned, or null if none
			// matches.
			foreach ( IQuestTask task in Tasks )
			{
				if ( task.TaskIndex == taskIndex )
				{
					return task;
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Return the tasks of this quest which have the given type
		/// </summary>
		public List<IQuestTask> GetTasksWithType( QuestTaskType type )
		{
			// Returns a new list on each call, empty when no task has the type.
			List<IQuestTask> tasks = new List<IQuestTask>();
			
			foreach ( IQuestTask task in Tasks )
			{
				if ( task.GetTaskType().Equals(type) )
				{
					tasks.Add(task);
				}
			}
			
			return tasks;
		}
		
		#endregion
		#region time stuff
		
		/// <summary>
		/// Either an absolute expirationTime or a relative timeLimit makes the quest timed.
		/// </summary>
		public bool IsTimeDependent
		{
			get { return _message.expirationTime > 0 || _message.timeLimit > 0; }
		}
		
		public long LastTouchedTime
		{
			get { return _lastTouchedTime; }
		}
		
		/// <summary>
		/// The comparer orders quests of equal displayPriority by elapsed time since this stamp,
		/// capped at 3600, so recently touched quests sort first. A quest never touched keeps 0,
		/// which gives the full capped gap.
		/// </summary>
		public void Touch()
		{
			_lastTouchedTime = TimeUtils.Now;
		}
		
		/// <summary>
		/// expirationTime wins when both fields are set. A timeLimit counts from
		/// progress.startTime. For example, with startTime 1000, timeLimit 600 and now 1300, the
		/// result is 300. With no progress entry, the full limit is returned. The result goes
		/// negative once the deadline passes.
		/// </summary>
		public long GetTimeRemaining()
		{
			if ( !IsTimeDependent )
			{
				return 0;
			}
			else if ( _message.expirationTime > 0 )
			{
				return _message.expirationTime - TimeUtils.Now;
			}
			else if ( _message.timeLimit > 0 )
			{
				var progress = GameContextModel<SharedQuestProgressMapMessage, QuestProgressDictionary>.Instance.GetProgressForQuest( this.Id );
				if ( progress != null )
					return (progress.startTime + _message.timeLimit - TimeUtils.Now);
				else
					return _message.timeLimit;
			}
			
			return 0;
		}
		
		/// <summary>
		/// A persisted expired flag wins even if time remains. Otherwise only a timed quest with no
		/// time left counts as expired. A timeLimit quest with no progress entry never counts as
		/// expired, because its full limit remains.
		/// </summary>
		public bool IsExpired
		{
			get
			{
				QuestProgressMessage progress = GameContextModel<SharedQuestProgressMapMessage, QuestProgressDictionary>.Instance.GetProgressForQuest (Id);
				if ( progress != null && progress.isExpired )
				{
					return true;
				}
				
				if ( IsTimeDependent && (GetTimeRemaining() <= 0))
				{
					return true;
				}
				
				return false;
			}
		}
		
		public bool HasExpiredView
		{
			get { return _message.expirationView != null && _message.expirationView.showExpirationView; }
		}
		
		#endregion
		#region private
		
		/// <summary>
		/// The list always has one entry per message task. A single NotImplementedQuestTask
		/// instance fills every slot for which the factory returned null.
		/// </summary>
		private void SetQuestTasks()
		{
			_questTasks = new List<IQuestTask>();
			if ( _message.tasks == null || _message.tasks.Length == 0 )
			{
				return;
			}
			
			IQuestTask NullObjectQuestTask = new NotImplementedQuestTask();
				
			foreach ( QuestTaskMessage taskMessage in _message.tasks )
			{
				IQuestTask questTask = QuestTaskFactory.MakeQuestTask( taskMessage, this );
				if ( questTask != null )
				{
					_questTasks.Add(questTask);
				}
				else
				{
					// Use a NullObject so that it won't count the quest as complete
					_questTasks.Add(NullObjectQuestTask);
				}
			}
		}
		
		/// <summary>
		/// A matcher is added only for fields above zero, so zero means no constraint. The
		/// max-level and mutually exclusive matchers also receive this quest's id.
		/// </summary>
		private void SetMatchers()
		{
			_requirementMatchers = new List<IRequirementMatcher>();
			
			if ( _message.minLevel > 0 )
			{
				MinLevelMatcher matcher = new MinLevelMatcher();
				matcher.SetValueToCompare(_message.minLevel);
				_requirementMatchers.Add(matcher);
			}
			
			if ( _message.maxLevel > 0 )
			{
				MaxLevelMatcher matcher = new MaxLevelMatcher();
				matcher.SetValueToCompare(_message.maxLevel);
				matcher.QuestId = Id;
				_requirementMatchers.Add(matcher);
			}
			
			if ( _message.minRating > 0  )
			{
				MinRatingMatcher matcher = new MinRatingMatcher();
				matcher.SetValueToCompare("QuestMessage.minRating", _message.minRating);
				_requirementMatchers.Add(matcher);
			}
			
			if ( _message.releaseTime > 0 )
			{
				ReleaseTimeMatcher matcher = new ReleaseTimeMatcher();
				matcher.SetValueToCompare(_message.releaseTime);
				_requirementMatchers.Add(matcher);
			}

			if ( _message.mutuallyExclusiveGroupId > 0 )
			{				
				MutuallyExclusiveQuestGroupMatcher matcher = new MutuallyExclusiveQuestGroupMatcher();
				matcher.GroupId = _message.mutuallyExclusiveGroupId;
				matcher.QuestId = Id;
				_requirementMatchers.Add(matcher);
			}
		}
		
		/// <summary>
		/// A quest counts as started only when its progress entry has a startTime above zero.
		/// </summary>
		private bool IsStarted()
		{
			QuestProgressMessage progress = GameContextModel<SharedQuestProgressMapMessage, QuestProgressDictionary>.Instance.GetProgressForQuest( this.Id );
			if ( progress == null )
			{
				return false;
			}
			
			return progress.startTime > 0;
		}
		
		#endregion
		
		#region Display properties
		
		/// <summary>
		/// Completed quests are never new. The setter passes !value to MarkSeen, the reverse of
		/// SeenComplete's setter, because this property means "not yet seen".
		/// </summary>
		public bool IsNew
		{
			get
			{
				if ( IsComplete )
				{
					return false;
				}
				return !HasSeenIntro;
			}
			set
			{
				int id = Id;
				SeenFlagManager.MarkSeen( id.ToString(), SeenFlagType.Quest, !value );
			}
		}
		
		/// <summary>
		/// Seen flags are keyed by the quest id string under separate flag types, so intro state
		/// and completion state are independent.
		/// </summary>
		public bool HasSeenIntro
		{
			get
			{
				int id = Id;
				return SeenFlagManager.HasSeen( id.ToString(), SeenFlagType.Quest );
			}
		}
		
		public bool SeenComplete
		{
			get
			{
				int id = Id;
				return SeenFlagManager.HasSeen( id.ToString(), SeenFlagType.QuestComplete );
			}
			set
			{
				int id = Id;
				SeenFlagManager.MarkSeen( id.ToString(), SeenFlagType.QuestComplete, value );
			}
		}
		
		public bool IsFeatured
		{
			get
			{
				return _message.customType == (int) QuestMessage.CustomType.FEATURED;
			}
		}
		
		
		public bool IsRecurring
		{
			get
			{
				return _message.customType == (int) QuestMessage.CustomType.RECURRING;
			}
		}
		
		public bool IsAutoStart
		{
			get
			{
				return _message.customType == (int) QuestMessage.CustomType.AUTOSTART ||
					_message.customType == (int) QuestMessage.CustomType.CHAINED ||
					_message.customType == (int) QuestMessage.CustomType.AUTOFLIPBOOK ||
					_message.customType == (int) QuestMessage.CustomType.RANDOM_SET ||
					_message.customType == (int) QuestMessage.CustomType.DIRECTIVE ||
					_message.customType == (int) QuestMessage.CustomType.CHAIN_CHECKLIST;
			}
		}
		
		/// <summary>
		/// False when the quest has no tasks.
		/// </summary>
		public bool IsCrossPromoQuest
		{
			get
			{
				foreach ( IQuestTask task in _questTasks )
				{
					if ( task.IsCrossPromoQuestTask )
					{
						return true;
					}
				}
				return false;
			}
		}
		
		public string ChainName
		{
			get { return _message.chainName; }
		}
		
		/// <summary>
		/// Counts ids across both lists, so one AND parent plus one OR parent counts as multiple.
		/// QuestChain.InsertQuest invalidates the whole chain when this is true.
		/// </summary>
		public bool HasMultipleParents
		{
			get
			{
				int count = 0;
				if ( _message.parentIds != null )
					count += _message.parentIds.Length;
				
				if ( _message.orParentIds != null )
					count += _message.orParentIds.Length;
				
				return count > 1;
			}
		}
		
		/// <summary>
		/// A match in either parent list counts. QuestChain uses this to place each quest after its
		/// parent and to validate the order.
		/// </summary>
		public bool IsMyParent(int parentQuestId)
		{
			if ( _message.parentIds != null )
			{
				for ( int i = 0; i < _message.parentIds.Length; ++i )
				{
					if ( _message.parentIds[i] == parentQuestId )
					{
						return true;
					}
				}
			}
			
			if ( _message.orParentIds != null )
			{
				for ( int i = 0; i < _message.orParentIds.Length; ++i )
				{
					if ( _message.orParentIds[i] == parentQuestId )
					{
						return true;
					}
				}
			}
			
			return false;
		}
		
		#endregion
		
		/// <summary>
		/// The static definition. Progress and expiry come from the shared progress model instead.
		/// </summary>
		private QuestMessage _message;
		private List<IRequirementMatcher> _requirementMatchers;
		private List<IQuestTask> _questTasks;	
		private List<IReward> _rewards;
		/// <summary>
		/// Stays 0 until Touch is first called.
		/// </summary>
		private long _lastTouchedTime;
		/// <summary>
		/// Null until Children is first read.
		/// </summary>
		private List<IQuest> _cachedChildren;
	}
}
