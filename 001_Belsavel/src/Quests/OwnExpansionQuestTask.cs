/*
 * Quest task whose progress mirrors the number of user expansions counted by BoardManager. Each
 * ExpandBlockEvent just triggers a recount.
 */
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
	internal class OwnExpansionQuestTask : QuestTask<Belsavel.Events.ExpandBlockEvent>
	{
		public OwnExpansionQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest, QuestTaskType.QuestTaskExpandOwn, SendQTChangeEventMode.NeverSend)
		{
		}

		protected override bool HandleReceivedEvent(Belsavel.Events.ExpandBlockEvent eventReceived)
		{
			return UpdateProgress();
		}

		public override bool UpdateProgress()
		{
			// While there is no BoardManager instance, progress is left unchanged and false is
			// returned.
			if (Belsavel.CellBoard.BoardManager.Instance != null)
			{
				int numExpanded = Belsavel.CellBoard.BoardManager.Instance.getNumberOfUserExpansions();
				if (numExpanded != GetProgress())
				{
					SetProgress(numExpanded);
					return true;
				}
			}
			return false;
		}
	}
}
