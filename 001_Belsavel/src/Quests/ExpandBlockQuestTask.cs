/*
 * Adds exactly one to a quest task's progress for every expand-block event received, whatever the
 * event carries, under the expand-block type and NeverSend mode.
 */
using Belsavel.Core.GameContext;
using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Quests
{
	class ExpandBlockQuestTask : QuestTask<ExpandBlockEvent> 
	{				
		public ExpandBlockQuestTask(QuestTaskMessage message, IQuest quest)
			: base(message, quest, QuestTaskType.QuestTaskExpandBlock, SendQTChangeEventMode.NeverSend) 
		{
		}
		
		protected override bool HandleReceivedEvent(ExpandBlockEvent expandBlockEvent)
		{
			AddToProgress(1);
			return true;
		}
	}
}
