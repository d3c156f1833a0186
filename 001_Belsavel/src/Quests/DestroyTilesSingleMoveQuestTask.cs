/*
 * Tile quest task for DestroyTilesSingleMoveEvent that matches events through the tile criteria of
 * TilesQuestTask. Each handled event sets progress to 1, with a change event sent on completion.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
	internal class DestroyTilesSingleMoveQuestTask : TilesQuestTask<DestroyTilesSingleMoveEvent>
	{
		public DestroyTilesSingleMoveQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest, QuestTaskType.QuestTaskDestroyTilesSingleMove, SendQTChangeEventMode.SendOnCompletion)
		{

		}

		protected override bool HandleReceivedEvent(DestroyTilesSingleMoveEvent levelEvent)
		{
			SetProgress(1);
			return true;
		}
	}
}
