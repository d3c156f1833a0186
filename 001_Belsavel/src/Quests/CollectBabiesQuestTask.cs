/*
 * Quest task fed by CollectBabiesEvent, where each handled event sets progress to 1. Its criteria
 * come from the task message: one name matcher per named criterion and one minimum rating matcher
 * per criterion with an exact target.
 */
using System.Collections.Generic;
using Belsavel.Events;
using Belsavel.Core.GameContext;
using Belsavel.Core;

namespace Belsavel.Quests
{
	internal class CollectBabiesQuestTask : QuestTask<CollectBabiesEvent>
	{
		public CollectBabiesQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest, QuestTaskType.QuestTaskCollectBabies, SendQTChangeEventMode.SendOnCompletion)
		{
		}

		protected override bool HandleReceivedEvent(CollectBabiesEvent levelEvent)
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
					// int.Parse throws FormatException when exactTarget is not a plain integer,
					// which stops the criteria setup.
					matcher.SetValueToCompare("QuestCriterionMessage.exact", int.Parse(criterion.exactTarget));
					_criteria.Add(matcher);
				}
			}
		}
	}
}
