/*
 * Adds one to progress per harvest-craft event regardless of its contents, and exposes its
 * Criteria list through an explicit ICraftQuestTask implementation.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Events;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
	class HarvestCraftQuestTask : QuestTask<HarvestCraftEvent>, ICraftQuestTask 
	{
		public HarvestCraftQuestTask(QuestTaskMessage message, IQuest quest) 
			: base(message, quest, QuestTaskType.QuestTaskHarvestCraft, SendQTChangeEventMode.NeverSend) 
		{
		}
		
		protected override bool HandleReceivedEvent(HarvestCraftEvent harvestCraftEvent)
		{
			AddToProgress(1);
			return true;
		}

		List<IRequirementMatcher> ICraftQuestTask.Criteria
		{
			get { return Criteria; }
		}

	}
}
