/*
 * Quest task registered under QuestTaskPlayAnyLevel that listens for FinishPuzzleLevelEvent. Each
 * handled event sets progress to 1, and no change event is sent.
 */
using Belsavel.Events;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
	internal class FinishPuzzleLevelQuestTask : QuestTask<FinishPuzzleLevelEvent>
	{
		public FinishPuzzleLevelQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest, QuestTaskType.QuestTaskPlayAnyLevel, SendQTChangeEventMode.NeverSend)
		{
		}

		protected override bool HandleReceivedEvent(FinishPuzzleLevelEvent levelEvent)
		{
			SetProgress(1);
			return true;
		}
	}
}
