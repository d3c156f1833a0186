/*
 * Quest task fed by CompletePuzzleLevelEvent. Each handled event sets progress to 1 rather than
 * adding to it, and its change events are never sent.
 */
using Belsavel.Events;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
	internal class CompletePuzzleLevelWithRatingQuestTask : QuestTask<CompletePuzzleLevelEvent>
	{
		public CompletePuzzleLevelWithRatingQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest, QuestTaskType.QuestTaskCompletePuzzleLevelWithRating, SendQTChangeEventMode.NeverSend)
		{
		}

		protected override bool HandleReceivedEvent(CompletePuzzleLevelEvent levelEvent)
		{
			SetProgress(1);
			return true;
		}
	}	
}
