/*
 * Advances a quest task by the quantity each received gift-receive event reports, under the
 * gift-receive task type and NeverSend change-event mode.
 */
using Belsavel.Core;
using Belsavel.Events;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
	class GiftReceiveQuestTask : QuestTask<GiftReceiveEvent> 
	{
		public GiftReceiveQuestTask(QuestTaskMessage message, IQuest quest) 
			: base(message, quest, QuestTaskType.QuestTaskGiftReceive, SendQTChangeEventMode.NeverSend) 
		{
		}
		
		protected override bool HandleReceivedEvent(GiftReceiveEvent giftReceiveEvent)
		{
			AddToProgress(giftReceiveEvent.Quantity);
			return true;
		}
	}
}
