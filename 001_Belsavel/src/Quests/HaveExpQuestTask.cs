/*
 * Tracks the player's experience total as this task's progress, both from HaveExpEvent and by
 * reading UserInfo.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
	internal class HaveExpQuestTask : QuestTask<HaveExpEvent>
	{
		public HaveExpQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest, QuestTaskType.QuestTaskHaveExp, SendQTChangeEventMode.SendOnCompletion)
		{
		}
		
		protected override bool HandleReceivedEvent(HaveExpEvent haveExpEvent)
		{
			SetProgress(haveExpEvent.Exp);
			
			// Progress is recorded before this check; with value 500 and Exp 300 the event still
			// returns false.
			if ( _taskMessage.value > haveExpEvent.Exp )
			{
				return false;
			}

			return true;
		}

		public override bool UpdateProgress()
		{
			if (GetProgress() != (double)UserInfo.Instance.Experience)
			{
				SetProgress(UserInfo.Instance.Experience);
				return true;
			}
			return false;
		}
	}
}
