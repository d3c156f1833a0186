/*
 * Quest task in which the player hands stored items to a specific quest task, with change events
 * always sent.
 */
using Belsavel.Events;
using Belsavel.CellBoard;
using Belsavel.Core.GameContext;
using Belsavel.Core;

namespace Belsavel.Quests
{
	internal class SpendInventoryItemQuestTask : QuestTask<SpendInventoryItemOnQuestEvent>
	{
		public SpendInventoryItemQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest, QuestTaskType.QuestTaskSpendInventoryItems, SendQTChangeEventMode.AlwaysSend)
		{
		}

		protected override bool HandleReceivedEvent(SpendInventoryItemOnQuestEvent itemEvent)
		{
			if ( itemEvent.questId != QuestId 
			  || itemEvent.taskIndex != TaskIndex ) 
			{
				return false;
			}

			// Only a matching event reaches this point; the items are removed from board storage,
			// then their quantity is added to progress.
			BoardStorageManager.Instance.UnstoreItem(itemEvent.itemId, itemEvent.itemQuantity);

			AddToProgress(itemEvent.itemQuantity);
			return true;
		}

		public override bool UpdateProgress()
		{
			return false;
		}
	}
}
