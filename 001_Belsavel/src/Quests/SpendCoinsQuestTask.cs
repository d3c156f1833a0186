/*
 * Quest task in which the player pays coins directly into a quest task. An event applies only when
 * both its questId and its taskIndex match this task.
 */
using Belsavel.Events;
using Belsavel.Currency;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
	internal class SpendCoinsQuestTask : QuestTask<SpendCoinsOnQuestEvent>
	{
		public SpendCoinsQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest, QuestTaskType.QuestTaskSpendCoins, SendQTChangeEventMode.AlwaysSend)
		{
		}

		public override bool ActionButtonShouldDismissQuestView
		{
			get
			{
				return false;
			}
		}

		protected override bool HandleReceivedEvent(SpendCoinsOnQuestEvent coinsEvent)
		{
			if ( coinsEvent.questId != QuestId 
			  || coinsEvent.taskIndex != TaskIndex ) 
			{
				return false;
			}
			
			// The coins are deducted through the currency manager here, before progress rises by
			// the same amount.
			LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(coinsEvent.coinsSpent, CurrencyType.Coin);
			
			AddToProgress(coinsEvent.coinsSpent);
			return true;
		}

		public override bool UpdateProgress()
		{
			return false;
		}
	}
}
