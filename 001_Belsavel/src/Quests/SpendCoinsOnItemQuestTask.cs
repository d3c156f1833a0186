/*
 * Quest task that sums coins spent on items. Each event with a positive CoinAmount adds that
 * amount to progress, while zero or negative amounts are rejected.
 */
using Belsavel.Events;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
	internal class SpendCoinsOnItemQuestTask : QuestTask<SpendCoinsOnItemQuestEvent>
	{
		public SpendCoinsOnItemQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest, QuestTaskType.QuestTaskSpendCoinsOnItem, SendQTChangeEventMode.NeverSend)
		{
		}

		protected override bool HandleReceivedEvent(SpendCoinsOnItemQuestEvent coinsEvent)
		{
			if ( coinsEvent.CoinAmount <= 0 )
			{
				return false;
			}

			AddToProgress(coinsEvent.CoinAmount);
			return true;
		}
	}
}
