/*
 * Quest task for HaveStarsOnWorldEvent whose handled events set progress to 1. Criteria are
 * rebuilt from the task message: a name matcher for each criterion with a name, and a minimum
 * rating matcher for each criterion with an exact target.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
	internal class HaveStarsOnWorldQuestTask : QuestTask<HaveStarsOnWorldEvent>
	{
		public HaveStarsOnWorldQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest, QuestTaskType.QuestTaskHaveStarsOnWorld, SendQTChangeEventMode.SendOnCompletion)
		{
		}

		protected override bool HandleReceivedEvent(HaveStarsOnWorldEvent levelEvent)
		{
			SetProgress(1);
			return true;
		}

		protected override void SetupCriteria()
		{
			_criteria = new List<IRequirementMatcher>();

			foreach(QuestCriterionMessage criterion in _taskMessage.criteria)
			{
				if (!string.IsNullOrEmpty(criterion.name))
				{
					KeyValueMatcher matcher = new KeyValueMatcher();
					matcher.SetValueToCompare("QuestCriterionMessage.name", criterion.name);
					_criteria.Add(matcher);
				}

				if (!string.IsNullOrEmpty(criterion.exactTarget))
				{
					MinRatingMatcher matcher = new MinRatingMatcher();
					// exactTarget must parse as an integer; otherwise int.Parse throws and the
					// criteria setup stops.
					matcher.SetValueToCompare("QuestCriterionMessage.exact", int.Parse(criterion.exactTarget));
					_criteria.Add(matcher);
				}
			}
		}
	}
}
