/*
 * Quest task for leveling up one binary. An event counts only when its BinaryId equals the task's
 * value and its BinaryLevel is at least the task's delta.
 */
using Belsavel.Events;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
	internal class LevelUpBinaryQuestTask : QuestTask<LevelUpBinaryEvent>
	{
		public LevelUpBinaryQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest, QuestTaskType.QuestTaskLevelUpBinary, SendQTChangeEventMode.SendOnCompletion)
		{
		}

		protected override bool HandleReceivedEvent(LevelUpBinaryEvent levelUpBinaryEvent)
		{
			if ( _taskMessage.value != levelUpBinaryEvent.BinaryId )
			{
				return false;
			}

			// For example, delta 3 rejects level 2 and accepts level 3.
			if ( _taskMessage.delta > levelUpBinaryEvent.BinaryLevel )
			{
				return false;
			}

			AddToProgress(levelUpBinaryEvent.BinaryId);
			return true;
		}
	}
}
