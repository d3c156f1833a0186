/*
 * Base for tile quest tasks that builds the criteria list from the task message.
 */
using Belsavel.Core;
using System.Collections.Generic;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
    public abstract class TilesQuestTask<T> : QuestTask<T>
    {
        public TilesQuestTask(QuestTaskMessage message, IQuest quest, QuestTaskType taskType, SendQTChangeEventMode sendCEMode) : base(message, quest, taskType, sendCEMode)
		{

		}

		/// <summary>
		/// Each criterion can add up to three matchers: category when above zero, name when
		/// non-empty, and minimum rating when exactTarget is non-empty. For example, category 2
		/// with a name but no exactTarget yields two.
		/// </summary>
		protected override void SetupCriteria()
		{
			_criteria = new List<IRequirementMatcher>();

			foreach(QuestCriterionMessage criterion in _taskMessage.criteria)
			{
				if (criterion.category > 0)
				{
					KeyValueMatcher matcher = new KeyValueMatcher();
					matcher.SetValueToCompare("QuestCriterionMessage.category", criterion.category);
					_criteria.Add(matcher);
				}

				if (!string.IsNullOrEmpty(criterion.name))
				{
					KeyValueMatcher matcher = new KeyValueMatcher();
					matcher.SetValueToCompare("QuestCriterionMessage.name", criterion.name);
					_criteria.Add(matcher);
				}

				if (!string.IsNullOrEmpty(criterion.exactTarget))
				{
					MinRatingMatcher matcher = new MinRatingMatcher();
					matcher.SetValueToCompare("QuestCriterionMessage.exact", int.Parse(criterion.exactTarget));
					_criteria.Add(matcher);
				}
			}
		}
    }
}
