/*
 * Tile quest task for DestroyTilesAndWinEvent that uses the tile criteria from TilesQuestTask.
 * Each handled event sets progress to 1, and a change event is sent on completion.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
	internal class DestroyTilesAndWinQuestTask : TilesQuestTask<DestroyTilesAndWinEvent>
	{
		public DestroyTilesAndWinQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest, QuestTaskType.QuestTaskDestroyTilesAndWin, SendQTChangeEventMode.SendOnCompletion)
		{
		}

		protected override bool HandleReceivedEvent(DestroyTilesAndWinEvent destroyAndWinEvent)
		{
			SetProgress(1);
			return true;
		}
	}
}
