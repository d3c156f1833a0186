/*
 * Advances a quest task by the coins each received earn-coins event reports, registering as the
 * earn-coins task type with the NeverSend change-event mode.
 */
using Belsavel.Core.GameContext;
using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Quests
{
	class EarnCoinsQuestTask : QuestTask<EarnCoinsEvent> 
	{				
		public EarnCoinsQuestTask(QuestTaskMessage message, IQuest quest)
			: base(message, quest, QuestTaskType.QuestTaskEarnCoins, SendQTChangeEventMode.NeverSend) 
		{
		}
		
		protected override bool HandleReceivedEvent(EarnCoinsEvent coinsEvent)
		{
			AddToProgress(coinsEvent.CoinsEarned);
			return true;
		}
	}
}
