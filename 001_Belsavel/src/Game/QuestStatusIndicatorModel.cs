/*
 * Tracks which quest the quest status indicator should point at. A started visible quest sets
 * HasNew. Progress on an unfinished visible quest sets InProgress and records that quest as
 * pending. Once every pending quest can complete, the status resets to None, and Clear resets
 * everything.
 */
using System.Collections.Generic;
using Belsavel.Quests;

namespace Belsavel.Game
{
	public class QuestStatusIndicatorModel
	{
		public enum QuestStatus
		{
			None,
			InProgress,
			HasNew
		}
		
		private const int kQuestIdNone = -1;
		
		private QuestStatus _questStatus = QuestStatus.None;
		private int _questId = kQuestIdNone;
		
		private HashSet<int> _pendingInProgressQuestIds = new HashSet<int>();
		
		
		public QuestStatus CurrentQuestStatus { get { return _questStatus; } }
		public int CurrentQuestId { get { return _questId; } }
		public int NewQuestCount { get { return VisibleQuestList.Instance.NewVisibleQuestCount(); } }


		public void OnQuestProgress(IQuestTask task)
		{
			var quest = QuestManager.Instance.LoadQuestById(task.QuestId);
			
			if (quest == null || !quest.IsVisible)
			{
				return;
			}
			
			// Don't override a new (unstarted) quest
			if (_questStatus == QuestStatus.HasNew && _questId != quest.Id)
			{
				return;
			}

			// Wait for all pending quests to complete before hiding
			if (quest.CanComplete())
			{
				// Removing an id that was never added does nothing. If the set is then empty, this
				// also resets a HasNew status that OnQuestStarted set for the same quest.
				_pendingInProgressQuestIds.Remove(task.QuestId);
				if (_pendingInProgressQuestIds.Count == 0)
				{
					_questStatus = QuestStatus.None;
					_questId = kQuestIdNone;
				}
			}
			else
			{
				_pendingInProgressQuestIds.Add(task.QuestId);
				_questStatus = QuestStatus.InProgress;
				_questId = task.QuestId;
			}
		}

		public void OnQuestStarted(IQuest quest)
		{
			if (quest.IsVisible)
			{
				_questStatus = QuestStatus.HasNew;
				_questId = quest.Id;
			}
		}

		public void Clear()
		{
			_pendingInProgressQuestIds.Clear();
			_questStatus = QuestStatus.None;
			_questId = kQuestIdNone;
		}
	}
}
