/*
 * Quest task that counts the install of one particular binary. Only events whose BinaryId equals
 * the task's value advance progress, and UpdateProgress never reports a change.
 */
using Belsavel.Events;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
	internal class InstallBinaryQuestTask : QuestTask<InstallBinaryEvent>
	{
		public InstallBinaryQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest, QuestTaskType.QuestTaskInstallBinary, SendQTChangeEventMode.SendOnCompletion)
		{
		}

		protected override bool HandleReceivedEvent(InstallBinaryEvent installBinaryEvent)
		{
			if ( _taskMessage.value != installBinaryEvent.BinaryId )
			{
				return false;
			}

			AddToProgress(_taskMessage.value);
			return true;
		}

		public override bool UpdateProgress()
		{
			return false;
		}
	}
}
