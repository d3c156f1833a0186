namespace Belsavel.Quests {
	using UnityEngine;
	using System;
	using System.Linq;
	using System.Collections.Generic;
	using Belsavel.Currency;
	using Belsavel.Core;
	using Belsavel.Core.GameContext;
	using Belsavel.Core.ChangeEvents;
	using Belsavel.Events;

	using SharedQuestProgressMapManager = Belsavel.Core.GameContextModel<Belsavel.Core.GameContext.SharedQuestProgressMapMessage, Belsavel.Core.GameContext.QuestProgressDictionary>;

	[Serializable]
	public class QuestManager : Singleton<QuestManager>, IQuestManager
	{
		#region Constants
		private const string kQuestManagerFeature = "QuestManager";
		#endregion

		#region Members
		private Dictionary<int, IQuest> _completedQuests;
		private Dictionary<int, IQuest> _activeQuests;
		private QuestChainManager _questChainManager;
		private Dictionary<int, List<int>> _mutuallyExclusiveGroupIdMapping;
		#endregion

		#region Events
		public delegate void QuestMapDelegate();

		public static S8Event<IQuestTask> OnQuestTaskStarted = new S8Event<IQuestTask>();
		public static S8Event<IQuestTask> OnQuestTaskProgress = new S8Event<IQuestTask>();
		public static S8Event<IQuestTask> OnQuestTaskComplete = new S8Event<IQuestTask>();
		public static S8Event<IQuestTask> OnQuestTaskStopped = new S8Event<IQuestTask>();

		public static S8Event<IQuest> OnQuestStarted = new S8Event<IQuest>();
		public static S8Event<IQuest> OnQuestComplete = new S8Event<IQuest>();
		public static S8Event<IQuest> OnExpiredQuestComplete = new S8Event<IQuest>();

		public static event QuestMapDelegate OnQuestMapReset = delegate () { };
		public event Action QuestMapReset = delegate() { };
		#endregion

		#region Properties
		public Dictionary<int, IQuest> QuestMap {
			get;
			set;
		}
		#endregion

		#region Private Properties
		private Dictionary<int, int> _craftIdToQuestIdLockingMapping;
		private Dictionary<int, HashSet<int>> _allParentsMapping;
		/// <summary>
		/// Built lazily from QuestMap and reset to null by CleanUpQuestMaps. If several quests
		/// unlock the same craft id, the last one enumerated wins. Quests with no data or a
		/// non-positive unlock id are left out.
		/// </summary>
		private Dictionary<int, int> CraftIdToQuestIdLockingMapping {
			get {
				if (_craftIdToQuestIdLockingMapping == null) {
					_craftIdToQuestIdLockingMapping = new Dictionary<int, int>();
					foreach (var kv in QuestMap) {
						int questId = kv.Key;
						IQuest quest = kv.Value;
						var message = quest.GetData();
						if (message == null) {
							continue;
						}

						var unlockedCraftId = message.rewardUnlockCraftId;
						if (unlockedCraftId > 0) {
							_craftIdToQuestIdLockingMapping[unlockedCraftId] = questId;
						}
					}
				}
				return _craftIdToQuestIdLockingMapping;
			}
		}

		/*
     Optimization Against Having To Recompute Mutually Exclusive Group Id per Quest Each Time
     Create a Permanent lookup table/dictionary where keys are the mutually exclusive group ids
     and values are arrays of quest ids - compute the lookup every time
     the QuestMap is updated, store in a private field, and give read only access to it
     with the lazy init pattern. 
     This way, it will only run once to initialize after the QuestMap is updated, where
     there is no "free" time anyway, and the quest view will have no extra work to do.
   */
		private Dictionary<int, List<int>> MutuallyExclusiveGroupIdMapping {
			get {
				if (_mutuallyExclusiveGroupIdMapping == null) {
					_mutuallyExclusiveGroupIdMapping = new Dictionary<int, List<int>>();
					foreach (var kv in QuestMap) {
						int questId = kv.Key;
						IQuest quest = kv.Value;
						QuestMessage message = quest.GetData();
						if (message == null) {
							continue;
						}

						int groupId = message.mutuallyExclusiveGroupId;
						// Quests with no group share the groupId value they carry (e.g. 0) as one
						// bucket.
						List<int> existingEntry = _mutuallyExclusiveGroupIdMapping.GetValueOrCreateNew(groupId);
						existingEntry.Add(questId);
					}
				}
				return _mutuallyExclusiveGroupIdMapping;
			}
		}
		#endregion

		#region Public Methods
		public void Initialize() {
			// Setup Quest Tasks and corresponding factories
			QuestTaskFactory.InitializeQuestTasks();
			// Initialize member dictionaries
			this.QuestMap = new Dictionary<int, IQuest>();
			this._completedQuests = new Dictionary<int, IQuest>();
			this._activeQuests = new Dictionary<int, IQuest>();
			// Full Quest Tree across all quests in the persistent Quest Map
			this._questChainManager = new QuestChainManager();

			// Register Game Context Callbacks
			GameContextController.OnGameContextUpdated += HandleGameContextUpdated;
		}

		// Unsubscribe from game context
		protected override void OnDestroy() {
			CleanUpQuestMaps();
			GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;
			base.OnDestroy();
		}

		// Handlers
		public void HandleGameContextUpdated(Dictionary<string, object> gameContextData) {
			// Refresh persistent progress in quest tasks to allow for live updates
			if (gameContextData.ContainsKey("QuestProgress")) {
				Dictionary<int, IQuest>.Enumerator questMapEnum = QuestMap.GetEnumerator();
				while (questMapEnum.MoveNext()) {
					var taskList = questMapEnum.Current.Value.Tasks;
					for (int taskIndex = 0; taskIndex < taskList.Count; taskIndex++) {
						taskList[taskIndex].SyncProgress();
					}
				}
			}
		}

		/// <summary>
		/// Clears the map so it can be refilled through AddQuestToMap. The derived sets are only
		/// rebuilt in PostQuestMapUpdate, and only once user info has loaded.
		/// </summary>
		public void PreQuestMapUpdate() {
			this.QuestMap.Clear();
		}

		public void PostQuestMapUpdate() {
			if (ReadyForQuests()) {
				ResetQuestMaps();
			}
		}

		public IQuest LoadQuestById(int questId) {
			if (this.QuestMap.ContainsKey(questId)) {
				return this.QuestMap[questId];
			}
			return null;
		}

		public void AddQuestToMap(IQuest quest) {
			this.QuestMap[quest.Id] = quest;
		}

		public Dictionary<int, IQuest> GetActiveQuests() {
			return this._activeQuests;
		}

		public Dictionary<int, IQuest> GetCompletedQuests() {
			return this._completedQuests;
		}

		public bool IsActiveQuest(int questId) {
			return this._activeQuests.ContainsKey(questId) && !this._activeQuests[questId].IsExpired;
		}

		/// <summary>
		/// Throws if questId is not in QuestMap. The quest is touched only when the skip succeeds,
		/// so its message gets synced.
		/// </summary>
		public bool SkipQuestTask(int questId, int taskId) {
			IQuest quest = this.QuestMap[questId];
			IQuestTask task = quest.GetTaskWithIndex(taskId);

			if(task.Skip()) {
				// NOTE: Send questId for the correct IQuestMessage to be sync'd to server
				quest.Touch();
				return true;
			}
			else {
				return false;
			}
		}

		public int QuestIdLockingCraftId(int craftId)
		{
			return this.CraftIdToQuestIdLockingMapping.GetValueOrDefault(craftId);
		}

		/// <summary>
		/// Returns false when no quest unlocks this craft id (lookup gives 0) or when the unlocking
		/// quest is already completed.
		/// </summary>
		public bool IsCraftIdLockedByUncompletedQuest(int craftId)
		{
			var lockingQuestId = QuestIdLockingCraftId(craftId);
			if (lockingQuestId <= 0) {
				return false;
			}
			if (IsQuestIdCompleted(lockingQuestId)) {
				return false;
			}
			return true;
		}

		private bool ReadyForQuests() {
			return GameContextModel< IUserInfoMessage, UserInfo >.Instance.HasData();
		}
		#endregion

		#region Private Methods
		private void CleanUpQuestMaps() {
			_mutuallyExclusiveGroupIdMapping = null;
			_craftIdToQuestIdLockingMapping = null;
			_allParentsMapping = null;
			if (_completedQuests != null) {
				foreach (var kv in _completedQuests) {
					kv.Value.Stop();
				}

				_completedQuests.Clear();
			} else {
				_completedQuests = new Dictionary<int, IQuest>();
			}

			if (_activeQuests != null) {
				foreach (var kv in _activeQuests) {
					kv.Value.Stop();
				}

				_activeQuests.Clear();
			} else {
				_activeQuests = new Dictionary<int, IQuest>();
			}

			_questChainManager.CleanUp();
		}

		/// <summary>
		/// Rebuilds the active and completed sets from QuestMap. It drops every cached lookup and
		/// stops every tracked quest first, so a quest is never started twice. Complete quests are
		/// only tracked, incomplete quests are started only when CanStart allows, and every task
		/// then re-syncs its progress.
		/// </summary>
		private void ResetQuestMaps() {
			CleanUpQuestMaps();

			Dictionary<int, IQuest>.Enumerator questMapEnum;
			for (questMapEnum = this.QuestMap.GetEnumerator(); questMapEnum.MoveNext();) {
				int questId = questMapEnum.Current.Key;
				IQuest quest = questMapEnum.Current.Value;
				List<IQuestTask> taskList = questMapEnum.Current.Value.Tasks;

				if (quest.IsComplete) {
					// Leave Completed Quests alone, but just track them
					// In order to update completed quests, we need tasks to listen for events
					// to correctly track quest switching
					this._completedQuests[questId] = quest;
				}
				else {
					if (quest.CanStart()) {
						// And start new quests that are ready
						this._activeQuests[questId] = quest;
						quest.Start();
					}
				}

				// Synchronize recently updated quest progress with server messages
				// Right here for all active and completed quests, where quest data is freshly synced to map progress
				for (int taskIndex = 0; taskIndex < taskList.Count; taskIndex++) {
					taskList[taskIndex].SyncProgress();
				}

				this._questChainManager.AddQuest(quest);
			}

			// Quest map reset, hook in here
			OnQuestMapReset();
			QuestMapReset();
			// Check chains after we validate that event handlers "should" be attached
			this._questChainManager.ValidateChains();
		}

		/// <summary>
		/// Returns a copy, so callers cannot change the cached lists. An unknown group gives an
		/// empty array.
		/// </summary>
		public int[] GetQuestIdsForMutuallyExclusiveGroupId(int groupId) {
			List<int> entry = MutuallyExclusiveGroupIdMapping.GetValueOrDefault(groupId);
			if (entry == null) {
				return new int[0];
			}
			return entry.ToArray();
		}

		// Quests
		public bool IsQuestIdCompleted(int questId) {
			return this._completedQuests.ContainsKey(questId);
		}


		// Quest Chains
		public bool IsChainQuest(IQuest quest) {
			return (FindQuestChain(quest) != null);
		}

		public QuestChain FindQuestChain(IQuest quest) {
			return this._questChainManager.NamedQuestChain(quest.ChainName);
		}

		/// <summary>
		/// For a chain quest the price comes from the chain, not from this quest's own
		/// expirationRewardFavorCost.
		/// </summary>
		public int GetFinalChainExpirationRewardFavorCost(IQuest quest) {
			if (!IsChainQuest(quest)) {
				return quest.GetData().expirationRewardFavorCost;
			}
			return FindQuestChain(quest).FinalChainExpirationRewardCost;
		}

		/// <summary>
		/// Returns false when the cost is zero or negative, so a quest with no favor cost cannot be
		/// bought out and just stays expired.
		/// </summary>
		private bool CanCompleteExpiredQuest(IQuest quest, bool buyReward = true) {
			if (!buyReward) {
				// Just mark them as "complete", decoupling completing quests and buying rewards
				// because of ghost favor cost issues
				return true;
			}

			int chainExpirationRewardCost = GetFinalChainExpirationRewardFavorCost(quest);

			// Can't buy reward because quest has no favor cost.
			// Keep old behavior and expire without change event.
			if (chainExpirationRewardCost <= 0) {
				return false;
			}

			// Check if user can afford.
			if (!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(chainExpirationRewardCost, CurrencyType.FAVOR)) {
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns false, with no currency spent, when the quest is unknown or
		/// CanCompleteExpiredQuest refuses. With buyReward false, the quest is marked complete at a
		/// cost of 0 and no completion callback runs. With buyReward true, the cost is spent and,
		/// for a chain quest, every quest in the chain is marked complete. Only the chain's final
		/// quest gets OnQuestCompleted.
		/// </summary>
		public bool CompleteExpiredQuest(int questId, bool buyReward = true) {
			IQuest quest = this.LoadQuestById(questId);
			if (quest == null || !CanCompleteExpiredQuest(quest, buyReward)) {
				return false;
			}

			CompleteExpiredQuestProgress(quest);

			// Stays 0 when no reward is bought, so the change event then reports nothing spent.
			int spentChainExpirationRewardCost = 0;
			if (buyReward) {
				spentChainExpirationRewardCost = GetFinalChainExpirationRewardFavorCost(quest);
				LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(spentChainExpirationRewardCost, CurrencyType.FAVOR);
				
				if (IsChainQuest(quest)) {
					QuestChain questChain = this._questChainManager.NamedQuestChain(quest.ChainName);
					for (int i = 0; i < questChain.ChainQuestLength; i++) {
						IQuest questInChain = questChain.GetQuestByIndex(i);
						// Mark all other quests in the chain as completed too
						if (quest.Id != questInChain.Id) {
							CompleteExpiredQuestProgress(questInChain);
						}
					}
					questChain.FinalQuest.OnQuestCompleted();
				}
				else {
					quest.OnQuestCompleted();
				}
			}

			CompleteExpiredQuestChangeEventMessage completeChangeEvent = new CompleteExpiredQuestChangeEventMessage(quest.Id, spentChainExpirationRewardCost);
			ChangeEventController.Instance.AddChangeEvent(completeChangeEvent);
			OnExpiredQuestComplete.Invoke(quest);
			// Completing a quest can make new quests startable, so the whole map is rebuilt.
			ResetQuestMaps();
			return true;
		}

		/// <summary>
		/// Marks the quest as started first if it never was, so completing it is valid even when it
		/// was never activated.
		/// </summary>
		private void CompleteExpiredQuestProgress(IQuest quest) {
			// Complete at least "qualified" trigger / "quest started"
			if(!SharedQuestProgressMapManager.Instance.HasQuestIdBeenStarted(quest.Id)) {
				// So we mark progress as "Started successfully from a pre-existing, completed quest"
				// So that it can both be declared complete (via null progress) and not appear in the active map
				// if the map has updated before this quest is removed
				SharedQuestProgressMapManager.Instance.StartQuest(quest.Id);
			}
				
			// Mark the quest as complete.
			CompleteQuestProgress(quest);
		}

		public void QuestTaskStarted(IQuestTask task) {
			OnQuestTaskStarted.Invoke(task);
		}

		public void QuestTaskProgress(IQuestTask task) {
			if (task.ShouldSendChangeEventOnProgress()) {
				// Send the task progress as a change event for replication purposes
				QuestTaskChangeEventMessage questTaskChangeEvent = new QuestTaskChangeEventMessage(
					task.QuestId,
					task.GetProgress(),
					task.TaskIndex,
					task.GetTaskType().GetIntValue()
				);

				ChangeEventController.Instance.AddChangeEvent(questTaskChangeEvent);
			}

			// Quests are valid in the map before switching to inactive
			if (!this.QuestMap.ContainsKey(task.QuestId)) {
				return;
			}

			IQuest quest = this.QuestMap[task.QuestId];
			// NOTE: Send questId for the correct IQuestMessage to be sync'd to server
			quest.Touch();
			OnQuestTaskProgress.Invoke(task);
		}

		public void QuestTaskStopped(IQuestTask task) {
			OnQuestTaskStopped.Invoke(task);
		}

		public void QuestTaskComplete(IQuestTask task) {
			OnQuestTaskComplete.Invoke(task);
		}

		/// <summary>
		/// With no progress entry the quest is new. The start is sent to the server once, a
		/// progress entry is created, and the tasks are synced. When an entry already exists, only
		/// the tasks are re-evaluated, so no duplicate start event is sent.
		/// </summary>
		public void QuestStarted(IQuest quest) {			
			int questId = quest.Id;
			var existingQuestMagic = SharedQuestProgressMapManager.Instance.GetProgressForQuest(questId);
			if (existingQuestMagic == null) {
				// Send the quest as a change event for replication purposes
				StartQuestChangeEventMessage startQuestChangeEvent = new StartQuestChangeEventMessage(questId);
				ChangeEventController.Instance.AddChangeEvent(startQuestChangeEvent);

				// Quest was just started for the first time, so no data will be provided
				// But the quest id should be considered as "started" at this point
				SharedQuestProgressMapManager.Instance.StartQuest(questId);

				foreach (IQuestTask task in quest.Tasks) {
					// Get existing progress of task or create new progress object if new task
					task.SyncProgress();
					task.UpdateProgressAndCompleteIfNeeded();
				}

				quest.Touch();

				// Send events to views to update quests
				OnQuestStarted.Invoke(quest);
			}
			else {
				foreach (IQuestTask task in quest.Tasks) {
					task.UpdateProgressAndCompleteIfNeeded();
				}
			}
		}

		public void QuestComplete(IQuest quest) {
			StartCoroutine(DelayedQuestComplete(quest));
		}

		/// <summary>
		/// Waits one frame, then waits until no blocking call is pending, before deciding anything.
		/// Progress from the same frame can finish first, and quest ordering is not entered twice.
		/// </summary>
		private System.Collections.IEnumerator DelayedQuestComplete(IQuest quest) {
			// Delay by a frame to allow all progress to finish completing and prevent cross-entry into Quest Ordering.
			yield return null;
			WaitUntilNoBlockingCallRequest wr = new WaitUntilNoBlockingCallRequest();
			while(wr.MoveNext()) {
				yield return null;
			}

			if(quest.CanComplete()) {
				// The quest leaves the active set even when it is already completed. The early
				// exit below stops a second completion from sending a second change event or
				// starting the children again.
				_activeQuests.Remove(quest.Id);
				if (_completedQuests.ContainsKey(quest.Id)) {
					yield break;
				}

				// Send the quest as a change event for replication purposes.
				// Any subquests that have this quest as a required key will also be updated on the server
				QuestCompleteChangeEventMessage questCompleteChangeEvent = new QuestCompleteChangeEventMessage(quest.Id);
				ChangeEventController.Instance.AddChangeEvent(questCompleteChangeEvent);

				CompleteQuestProgress(quest);

				// Activate child quests based on quest conditions
				if (quest.GetData().childIds != null) {
					foreach (int childId in quest.GetData().childIds) {
						if (!this.QuestMap.ContainsKey(childId)) {
							continue;
						}

						IQuest child = this.QuestMap[childId];
						if (child.CanStart()) {
							// Start child right away
							_activeQuests[childId] = child;
							child.Start();
						}
					}
				}

				quest.OnQuestCompleted();
				OnQuestComplete.Invoke(quest);
			}
		}

		private void CompleteQuestProgress(IQuest quest) {
			_activeQuests.Remove(quest.Id);
			_completedQuests[quest.Id] = quest;

			// Mark Completion in progress map
			SharedQuestProgressMapManager.Instance.CompleteQuest(quest.Id);
		}

		public bool IsQuestIdInRecursiveParentsForQuestId(int parentQuestId, int questId) {
			HashSet<int> allParentsForQuestId = AllParentsForQuestId(questId);

			return allParentsForQuestId.Contains(parentQuestId);
		}

		/**
     * Compute and cache results for:
     * - All BFS Parents of a Quest Id
     */
		private HashSet<int> AllParentsForQuestId(int questId) {
			if (_allParentsMapping == null) {
				_allParentsMapping = new Dictionary<int, HashSet<int>>();
			}

			// Cache the parents lookup per quest id until the quest maps are cleaned up
			if(!_allParentsMapping.ContainsKey(questId)) {
				_allParentsMapping[questId] = ComputeAllParentsForQuestId(questId);
			}
			return _allParentsMapping[questId];
		}

		/// <summary>
		/// Breadth-first walk over both parentIds and orParentIds. The starting quest is never
		/// added to the result. Parents missing from QuestMap or without data are left out and not
		/// expanded.
		/// </summary>
		private HashSet<int> ComputeAllParentsForQuestId(int questId) {
			HashSet<int> allParents = new HashSet<int>();

			Queue<int> queue = new Queue<int>();

			IQuest quest = this.LoadQuestById(questId);
			if (quest == null) {
				return allParents;
			}

			QuestMessage questMessage = quest.GetData();
			if (questMessage == null) {
				return allParents;
			}

			// First Pass
			EnqueueAllParentsForMessage(queue, allParents, questMessage);

			while (queue.Count > 0) {
				int parentQuestId = queue.Dequeue();

				// NOTE: IsQuestIdInRecursiveParentsForQuestId might find ids that aren't in updated server quest maps
				// because it's possible to run before quest map updates

				quest = this.LoadQuestById(parentQuestId);
				if (quest == null) {
					continue;
				}

				questMessage = quest.GetData();
				if (questMessage == null) {
					continue;
				}

				// Repeat Pass, Unique Only
				EnqueueAllParentsForMessage(queue, allParents, questMessage);

				// A parent is added only after it has been expanded, so an id can be queued more
				// than once before then. The visited check keeps cycles from looping forever.
				allParents.Add(parentQuestId);
			}

			return allParents;
		}

		private void EnqueueAllParentsForMessage(Queue<int> queue, HashSet<int> parents, QuestMessage message) {
			if (message.parentIds != null) {
				for (int i = 0; i < message.parentIds.Length; i++) {
					int parentQuestId = message.parentIds[i];
					EnqueueIfNotInAllParents(queue, parents, parentQuestId);
				}
			}

			if (message.orParentIds != null) {
				for (int i = 0; i < message.orParentIds.Length; i++) {
					int parentQuestId = message.orParentIds[i];
					EnqueueIfNotInAllParents(queue, parents, parentQuestId);
				}
			}
		}

		private void EnqueueIfNotInAllParents(Queue<int> queue, HashSet<int> parents, int parentQuestId) {
			// Skip parents that have already been visited
			if (parents.Contains(parentQuestId)) {
				return;
			}
			queue.Enqueue(parentQuestId);
		}
		#endregion
	}

}
