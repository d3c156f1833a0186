/*
 * Quest task that adds 1 to progress for each PlaceItemEvent it handles and never sends change
 * events.
 */
using Belsavel.Events;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
	internal class PlaceItemQuestTask : QuestTask<PlaceItemEvent>
	{
		public PlaceItemQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest, QuestTaskType.QuestTaskItemPlace, SendQTChangeEventMode.NeverSend)
		{
		}

		protected override bool HandleReceivedEvent(PlaceItemEvent placeItemEvent)
		{
			AddToProgress(1);
			return true;
		}
	}
}
