/*
 * Quest task of type QuestTaskNone that never completes, hooks no events and accepts any event it
 * is handed.
 */
using Belsavel.Events;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
	public class NotImplementedQuestTask : QuestTask
	{
		public NotImplementedQuestTask() : this(null, null)
		{
			// nothing here
		}

		/// <summary>
		/// Whatever message is passed is replaced by a new one with questId -1, so the
		/// parameterless form also has a message.
		/// </summary>
		public NotImplementedQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest)
		{
			// create dummy message to validate quest
			_taskMessage = new QuestTaskMessage();
			_taskMessage.questId = -1;
		}

		public override bool IsComplete()
		{
			return false;
		}

		public override void AttachToEvents()
		{
		}

		protected override bool HandleReceivedEvent(IEvent eventReceived)
		{
			return true;
		}

		public override void DetachFromEvents()
		{
		}

		public override QuestTaskType GetTaskType()
		{
			return QuestTaskType.QuestTaskNone;
		}

		protected override void SetSendChangeEventMode()
		{

		}
	}
}
