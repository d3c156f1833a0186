/*
 * Tile quest task for DestroyTilesEvent with the shared tile criteria. Every handled event sets
 * progress to 1, and change events go out on completion.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
    internal class DestroyTilesQuestTask : TilesQuestTask<DestroyTilesEvent>
    {
		public DestroyTilesQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest, QuestTaskType.QuestTaskDestroyTiles, SendQTChangeEventMode.SendOnCompletion)
		{

		}

		protected override bool HandleReceivedEvent(DestroyTilesEvent levelEvent)
		{
			SetProgress(1);
			return true;
		}
	}
}
