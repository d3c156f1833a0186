/*
 * Craft quest task that adds 1 to progress for each StartCraftEvent. It exposes its criteria
 * through ICraftQuestTask so the craft extension methods can test ids against them.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
	internal class StartCraftQuestTask : QuestTask<StartCraftEvent>, ICraftQuestTask
	{
		public StartCraftQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest, QuestTaskType.QuestTaskStartCraft, SendQTChangeEventMode.NeverSend)
		{
		}

		protected override bool HandleReceivedEvent(StartCraftEvent startCraftEvent)
		{
			AddToProgress(1);
			return true;
		}

		#region ICraftQuestTask implementation
		List<IRequirementMatcher> ICraftQuestTask.Criteria 
		{ 
			get 
			{ 
				return this.Criteria;
			}
		}
		#endregion
	}
}
