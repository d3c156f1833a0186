/*
 * Advances a quest task by the number of orders each received order event reports, passing the
 * submit-order task type and the NeverSend change-event mode to its base.
 */
using Belsavel.Core.GameContext;
using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Quests
{
	class CompleteOrderQuestTask : QuestTask<CompleteOrderEvent> 
	{				
		public CompleteOrderQuestTask(QuestTaskMessage message, IQuest quest)
			: base(message, quest, QuestTaskType.QuestTaskSubmitOrder, SendQTChangeEventMode.NeverSend) 
		{
		}

		protected override bool HandleReceivedEvent(CompleteOrderEvent orderEvent)
		{
			AddToProgress(orderEvent.OrdersComplete);
			return true;
		}
	}
}
