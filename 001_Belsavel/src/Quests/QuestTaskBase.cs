/*
 * Provides the shared lifecycle and progress bookkeeping for quest tasks. Progress lives in a
 * QuestProgressMessage fetched from the shared quest-progress model by quest id, so SyncProgress
 * must run again after that model changes, as Skip does. Start attaches listeners and notifies
 * QuestManager. Each received event then passes the expiry check and the criteria filter before
 * reaching HandleReceivedEvent. Any reported progress goes through OnTaskProgressed, which
 * completes the task and may Stop it. Subclasses supply event attachment, the task type and,
 * optionally, the criterion logic.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.ChangeEvents;
using Belsavel.Currency;
using Belsavel.CellBoard;
using System;
using Belsavel.Events;

namespace Belsavel.Quests
{
	public abstract class QuestTaskBase<T> : IQuestTask
	{
		/// <summary>
		/// Selects how MatchesCriteria combines matchers: AND needs every matcher to match, OR
		/// needs any one.
		/// </summary>
		protected enum QuestTaskCriterionType
		{
			AND,
			OR,
		}

		protected IQuest                              _quest;
		protected QuestTaskMessage                           _taskMessage;
		protected QuestProgressMessage                       _progressMessage;
		protected SendQTChangeEventMode                    _sendCEMode;
		/// <summary>
		/// Built once from the message's criteria and left null when the message has none, which
		/// MatchesCriteria treats as matching everything.
		/// </summary>
		protected List<IRequirementMatcher>                _criteria;

		/// <summary>
		/// Guards Start and Stop so listeners are attached and detached once and QuestManager hears
		/// of each transition once.
		/// </summary>
		private bool _started;

		/// <summary>
		/// With no quest, SyncProgress leaves _progressMessage null, so progress reads 0 and the
		/// progress setters do nothing.
		/// </summary>
		public QuestTaskBase()
		{
			_taskMessage = null;
			_quest = null;
			SyncProgress();
		}

		/// <summary>
		/// Accepts null arguments, as QuestTaskFactory's type scan passes them: criteria setup is
		/// skipped and no progress record is fetched.
		/// </summary>
		public QuestTaskBase(QuestTaskMessage message, IQuest quest)
		{
			_taskMessage = message;
			_quest = quest;

			if (_taskMessage != null &&
				_taskMessage.criteria != null &&
				_taskMessage.criteria.Length > 0)
			{
				SetupCriteria();
			}

			SyncProgress();
		}
		
		// must implement:
		public abstract void AttachToEvents();
		public abstract void DetachFromEvents();
		public abstract QuestTaskType GetTaskType();
		protected virtual QuestTaskCriterionType CriterionType
		{
			get
			{
				return QuestTaskCriterionType.AND;
			}
		}

		// IQuestTask Interface:
		public int          QuestId { get { return _taskMessage.questId; } }
		public int          TaskIndex { get { return _taskMessage.taskIndex; } }

		public List<IRequirementMatcher> Criteria
		{
			get { return _criteria; }
		}

		/// <summary>
		/// Scales the base cost by what remains and rounds up. For example, with base 20, target 10
		/// and progress 7: a delta of 5 gives 20*3/5 = 12, capped at 20, while no delta gives
		/// 20*3/10 = 6.
		/// </summary>
		public int          SkipCost { 
			get
			{
				// A zero or negative configured cost, or a task already complete or skipped, costs
				// nothing.
				if (_taskMessage.skipCost <= 0 || IsComplete()) 
				{ 
					return 0; 
				} 

				int currentValue = (int)GetProgress();
				int totalValue = (int)GetTarget();
				int baseSkipCost = _taskMessage.skipCost;

				double finalSkipCost;
				if (_taskMessage.delta > 0) //delta was specified, consider what's left on the last update
				{
					finalSkipCost = baseSkipCost * ((double)(totalValue - currentValue) / _taskMessage.delta);
					if (finalSkipCost > baseSkipCost)
					{
						finalSkipCost = baseSkipCost;
					}
				}
				else //assume 1 delta for each non-completed value, calculate cost per item
				{
					finalSkipCost = baseSkipCost * ((double)(totalValue - currentValue) / totalValue);
				}
				return (int)Math.Ceiling(finalSkipCost); 
			}
		}

		/// <summary>
		/// A task counts as skipped when its TaskIndex is in the progress record's skipped list; a
		/// null list means nothing is skipped.
		/// </summary>
		public bool         IsSkipped { get { return (_progressMessage.skippedTaskIds != null) ? _progressMessage.skippedTaskIds.Contains(TaskIndex) : false; } }

		// Special Quest Task cases
		public virtual bool ActionButtonShouldDismissQuestView { get { return true; } }

		// Methods 
		public QuestTaskMessage GetData()
		{
			return _taskMessage;
		}

		/// <summary>
		/// Re-fetches the progress record by quest id; with no quest, the current record is left as
		/// it is.
		/// </summary>
		public void SyncProgress()
		{
			if (_quest != null) 
			{
				_progressMessage = GameContextModel<SharedQuestProgressMapMessage,QuestProgressDictionary>.Instance.GetProgressForQuest(_quest.Id);
			}
		}
		
		/// <summary>
		/// Does nothing if already started, or if the task is complete and the subclass does not
		/// allow updates after completion.
		/// </summary>
		public void Start()
		{
			//once quest tasks have been successfully completed allow for them to continue updating
			if (!_started && (!IsComplete() || CanStillUpdateWhenComplete())) 
			{
				_started = true;
				AttachToEvents();
				QuestManager.Instance.QuestTaskStarted(this);
			}
		}

		/// <summary>
		/// Reverses Start; a task that was never started is left untouched and QuestManager is not
		/// notified.
		/// </summary>
		public void Stop()
		{
			if (_started) 
			{
				DetachFromEvents();
				_started = false;
				QuestManager.Instance.QuestTaskStopped(this);	
			}
		}

		/// <summary>
		/// Skipped tasks count as complete regardless of stored progress; with no progress record a
		/// task is never complete.
		/// </summary>
		public virtual bool IsComplete()
		{
			return _progressMessage != null && (GetProgress() >= GetTarget() || IsSkipped);
		}

		public double GetProgress()
		{
			if(_progressMessage == null)
			{
				return 0;
			}
			
			// A skipped task reports its full target, so comparisons and displays treat it as
			// done.
			if (IsSkipped)
			{
				return GetTarget();
			}

			return _progressMessage.GetProgressForTaskIndex(_taskMessage.taskIndex);
		}

		public int GetProgressAsInt()
		{
			if(_progressMessage == null)
			{
				return 0;
			}
			
			if (IsSkipped)
			{
				return GetTargetAsInt();
			}

			double progress = _progressMessage.GetProgressForTaskIndex(_taskMessage.taskIndex);

			// Converted with MathUtils.RoundDoubleToInt, unlike GetProgress, which returns the raw
			// double.
			return MathUtils.RoundDoubleToInt(progress);
		}

		public void SetProgress(double newValue)
		{
			if(_progressMessage != null)
			{
				_progressMessage.SetProgressForTaskIndex(_taskMessage.taskIndex, newValue);
			}
		}


		/// <summary>
		/// Reads through GetProgress, so adding to a skipped task starts from its target rather
		/// than the stored value.
		/// </summary>
		public void AddToProgress(double delta)
		{
			if(_progressMessage != null)
			{
				_progressMessage.SetProgressForTaskIndex(_taskMessage.taskIndex, GetProgress() + delta);
			}
		}

		/// <summary>
		/// A positive custom target from the progress record overrides the message's value; zero or
		/// below falls back. For example, custom 0 with value 5 gives 5, while custom 8 gives 8.
		/// </summary>
		public double GetTarget()
		{
			double customTarget = GetCustomTarget();
			if(customTarget > 0)
			{
				return customTarget;
			}
			return _taskMessage.value;
		}

		public int GetTargetAsInt()
		{
			double customTarget = GetCustomTarget();
			if(customTarget > 0)
			{
				return MathUtils.RoundDoubleToInt(customTarget);
			}
			return (int)_taskMessage.value;
		}
	
		private double GetCustomTarget()
		{
			if(_progressMessage == null)
			{
				return 0;
			}
			
			double customValue = _progressMessage.GetCustomTargetForTaskIndex(_taskMessage.taskIndex);
			return customValue;
		}

		/// <summary>
		/// Matchers from all criteria are flattened into one list, each criterion adding one
		/// matcher per populated field, so AND mode requires every matcher from every criterion.
		/// </summary>
		protected virtual void SetupCriteria()
	    {
			_criteria = new List<IRequirementMatcher>();
			
			foreach (QuestCriterionMessage criterion in _taskMessage.criteria)
			{
				if(criterion.itemId > 0)
				{
					ItemMatcher itemMatcher = new ItemMatcher();
					itemMatcher.SetValueToCompare(criterion.itemId, true);
					_criteria.Add(itemMatcher);
				}

				if(criterion.category > 0)
				{
					CategoryMatcher categoryMatcher = new CategoryMatcher();
					categoryMatcher.SetValueToCompare(criterion.category, criterion.subcategory);
					_criteria.Add(categoryMatcher);
				}

				if (!string.IsNullOrEmpty(criterion.name))
				{
					KeyValueMatcher nameMatcher = new KeyValueMatcher();
					nameMatcher.SetValueToCompare("QuestCriterionMessage.name", criterion.name);
					_criteria.Add(nameMatcher);
				}

				if(criterion.rating > 0)
				{
					MinRatingMatcher ratingMatcher = new MinRatingMatcher();
					ratingMatcher.SetValueToCompare("QuestCriterionMessage.rating", criterion.rating);
					_criteria.Add(ratingMatcher);
				}

				if(!String.IsNullOrEmpty(criterion.exactTarget))
				{
					MinRatingMatcher freeformTargetMatcher = new MinRatingMatcher();
					// exactTarget must hold an integer string, since int.Parse throws otherwise.
					freeformTargetMatcher.SetValueToCompare("QuestCriterionMessage.exact", int.Parse(criterion.exactTarget));
					_criteria.Add(freeformTargetMatcher);
				}
			}
		}

		/// <summary>
		/// Tasks that derive progress from current state rather than events override this to
		/// recompute it and return true only on a change.
		/// </summary>
		public virtual bool UpdateProgress()
		{
			return false;
		}

		public virtual bool IsCrossPromoQuestTask 
		{ 
			get
			{
				// Only these four task types count as cross-promo.
				if (GetTaskType() == QuestTaskType.QuestTaskInstallBinary ||
				    GetTaskType() == QuestTaskType.QuestTaskLevelUpBinary ||
				    GetTaskType() == QuestTaskType.QuestTaskLoginBinary ||
				    GetTaskType() == QuestTaskType.QuestTaskReachIslandBinary)
				{
					return true;
				}
					return false;
			}
		}


        /// <summary>
        /// Spends the skip cost as part of the check, so a true result means the coins are already
        /// deducted; an expired quest returns false before anything is spent.
        /// </summary>
        public bool CanSkip()
        {
            if (_quest.IsExpired)
            {
                return false;
            }

            if (!LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(SkipCost, CurrencyType.CURRENCY_TYPE_COINS))
            {
                return false;
            }

            return true;
		}

        public bool Skip()
        {
            if (!CanSkip()) return false;

            // SkipCost is read before the task is marked skipped, so the change event carries the
            // real cost rather than 0.
            SkipQuestTaskChangeEventMessage ce = new SkipQuestTaskChangeEventMessage(_taskMessage.questId, TaskIndex, SkipCost);
            ChangeEventController.Instance.AddChangeEvent(ce);

			if (_taskMessage.skipRewardItemId > 0 && _taskMessage.skipRewardItemQuantity > 0) 
			{
				// Tops storage up to the reward quantity instead of adding the full amount: with 3
				// stored and a quantity of 5, only 2 are stored.
				int numberStored = BoardStorageManager.Instance.GetNumberInStorage(_taskMessage.skipRewardItemId);
				if (numberStored < _taskMessage.skipRewardItemQuantity) {
					BoardStorageManager.Instance.StoreBoardItem(
						_taskMessage.skipRewardItemId,
						_taskMessage.skipRewardItemQuantity - numberStored,
						true,
						true);
				}
			}

            GameContextModel<SharedQuestProgressMapMessage, QuestProgressDictionary>.Instance.SkipQuestTask(this);

            // Re-fetched so that IsSkipped and IsComplete read the model's state after the skip.
            SyncProgress();

            // CompleteTask sees the skip through IsComplete, lets the quest try to complete, and
            // stops the task when required.
            CompleteTask();
            
            return true;
        }

		private bool MatchesCriteria(IMatchable eventReceived)
		{
			if(_criteria == null || _criteria.Count <= 0)
			{
				return true;
			}

			if(CriterionType == QuestTaskCriterionType.AND)
			{
				foreach(IRequirementMatcher matcher in _criteria)
				{
					if(!matcher.Matches(eventReceived))
					{
						return false;
					}
				}
				
				return true;
			}
			else if(CriterionType == QuestTaskCriterionType.OR)
			{
				foreach(IRequirementMatcher matcher in _criteria)
				{
					if(matcher.Matches(eventReceived))
					{
						return true;
					}
				}
				
				return false;
			}
			// Any other criterion type lets the event through.
			return true;
		}

		/// <summary>
		/// Events of an expired quest are dropped; events that are not IMatchable bypass the
		/// criteria filter and go straight to HandleReceivedEvent.
		/// </summary>
		public void OnEventReceived(T eventReceived)
		{
			if (_quest.IsExpired) 
			{
				return;
			}
			if(eventReceived is IMatchable)
			{	
				if(!MatchesCriteria((IMatchable)eventReceived))
				{
					return; //doesn't match the quest's criteria
				}
			}

			if (HandleReceivedEvent(eventReceived))
			{
				OnTaskProgressed();
			}
		}

		/// <summary>
		/// By default each event counts as one unit of progress.
		/// </summary>
		protected virtual bool HandleReceivedEvent(T eventReceived)
		{
			AddToProgress(1);
			return true;
		}

		protected void OnTaskProgressed()
		{
			// QuestManager is notified before the completion check, so the final step is reported
			// as progress too.
			QuestManager.Instance.QuestTaskProgress(this);

			if (IsComplete())
			{
				CompleteTask();
			}
		}

		/// <summary>
		/// Returns early if the task is incomplete. Otherwise the quest gets a chance to complete,
		/// the task stops listening once the quest is done or it cannot keep updating, and
		/// completion is reported.
		/// </summary>
		void CompleteTask ()
		{
			if (!IsComplete()) return;

			// check if quest is now complete!
			_quest.CompleteIfPossible();
		    
		    if (_quest.IsComplete || !CanStillUpdateWhenComplete())
		    {
		        Stop();
		    }
			QuestManager.Instance.QuestTaskComplete(this);
		}

		protected virtual bool CanStillUpdateWhenComplete()
		{
			return false;
		}

		/// <summary>
		/// Decides from the mode set by the constructor or subclass; SendOnCompletion sends only
		/// once IsComplete holds.
		/// </summary>
		public bool ShouldSendChangeEventOnProgress()
		{
			switch (_sendCEMode) 
			{
				case SendQTChangeEventMode.NeverSend:
				{
					return false;
				}
				case SendQTChangeEventMode.SendOnCompletion:
				{
					return IsComplete();
				}
				case SendQTChangeEventMode.AlwaysSend:
				{
					return true;
				}
				default:
					return false;
			}
		}

		/// <summary>
		/// Pulls state-based progress on demand; a complete task is left alone unless it may keep
		/// updating after completion.
		/// </summary>
		public void UpdateProgressAndCompleteIfNeeded()
		{
			if (IsComplete() && !CanStillUpdateWhenComplete())
			{
				return;
			}
			
			if (UpdateProgress())
			{
				OnTaskProgressed();
			}
		}
	}
}
