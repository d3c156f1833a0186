/*
 * Quest task that adds 1 to progress for each UpgradeItemEvent it handles and never sends change
 * events.
 */
using Belsavel.Events;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
	internal class UpgradeItemQuestTask : QuestTask<UpgradeItemEvent>
	{
		public UpgradeItemQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest, QuestTaskType.QuestTaskItemUpgrade, SendQTChangeEventMode.NeverSend)
		{
		}

		protected override bool HandleReceivedEvent(UpgradeItemEvent upgradeItemEvent)
		{
			AddToProgress(1);
			return true;
		}
	}
}
