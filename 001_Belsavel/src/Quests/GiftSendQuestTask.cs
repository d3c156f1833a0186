/*
 * Advances a quest task by each received gift-send event's quantity, registering as the gift-send
 * task type with the NeverSend change-event mode.
 */
using Belsavel.Core;
using Belsavel.Events;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
	class GiftSendQuestTask : QuestTask<GiftSendEvent> 
	{
		public GiftSendQuestTask(QuestTaskMessage message, IQuest quest) 
			: base(message, quest, QuestTaskType.QuestTaskGiftSend, SendQTChangeEventMode.NeverSend) 
		{
		}
		
		protected override bool HandleReceivedEvent(GiftSendEvent giftSendEvent)
		{
			AddToProgress(giftSendEvent.Quantity);
			return true;
		}
	}
}
