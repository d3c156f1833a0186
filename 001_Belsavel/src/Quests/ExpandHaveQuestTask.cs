/*
 * Tracks whether the player owns at least one completed expansion that matches the task's
 * criteria, storing progress as 1 or 0 rather than accumulating it. Progress is recomputed both
 * when an expand-have event arrives and when the game context reports a change under the "Board"
 * key. The extra context subscription is added in AttachToEvents and removed in DetachFromEvents
 * alongside the base subscriptions, so the two overrides must stay paired.
 */
using System.Collections.Generic;
using Belsavel.Core.GameContext;
using Belsavel.Core;
using Belsavel.Events;
using Belsavel.CellBoard;

namespace Belsavel.Quests
{
	class ExpandHaveQuestTask : QuestTask<ExpandHaveEvent> 
	{				
		public ExpandHaveQuestTask(QuestTaskMessage message, IQuest quest)
			: base(message, quest, QuestTaskType.QuestTaskExpandHave, SendQTChangeEventMode.SendOnCompletion) 
		{
		}

		public override void AttachToEvents()
		{
			base.AttachToEvents();
			
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
		}

		protected override bool HandleReceivedEvent(ExpandHaveEvent expandHaveEvent)
		{
			// Overwrites progress rather than adding to it, so repeated events never push it past
			// 1.
			SetProgress(HasExpansionItem());
			return true;
		}

		public override void DetachFromEvents()
		{
			base.DetachFromEvents();
			
			GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
		}

		void HandleOnGameContextUpdated (Dictionary<string, object> updatedKeys)
		{
			if (updatedKeys.ContainsKey("Board"))
			{
				// Signals progress only when the recomputed value actually changed, so unrelated
				// board updates cause no notification.
				if (UpdateProgress())
				{
					OnTaskProgressed();
				}
			}		
		}

		public override bool UpdateProgress()
		{	
			int newProgress = HasExpansionItem();
			if (GetProgress() != newProgress)
			{
				SetProgress(newProgress);
				return true;
			}
			return false;
		}

		int HasExpansionItem()
		{
			// Without criteria nothing can match, so the task stays at 0.
			if (_criteria == null)
			{
				return 0;
			}
			
			UserExpansionDictionaryMessage expansions = GameContextModel<BoardMessage,SharedBoard>.Instance.UserExpansions;
			
			// One event instance is reused as the matchable probe; only its ItemId changes per
			// completed expansion.
			ExpandHaveEvent expandHaveEvent = new ExpandHaveEvent();
			foreach (var pair in expansions.data)
			{
				int itemId = pair.Key;
				UserExpansionMessage userExpansion = pair.Value;
				
				if (userExpansion.IsComplete())
				{
					expandHaveEvent.ItemId = itemId;
					foreach(IRequirementMatcher matcher in _criteria)
					{
						if(matcher.Matches(expandHaveEvent))
						{
							return 1;
						}
					}
				}
			}
			
			return 0;
		}
	}
}
