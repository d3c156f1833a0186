using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
	/// <summary>
	/// Of the quests that share a mutually exclusive group, only one may be taken: the quest is met
	/// while no other quest of its group has been started.
	/// </summary>
	public class MutuallyExclusiveQuestGroupMatcher : IRequirementMatcher
	{
		public int GroupId { get; set; }

		public int QuestId { get; set; }

		public bool Matches()
		{
			foreach (int questId in QuestManager.Instance.GetQuestIdsForMutuallyExclusiveGroupId(GroupId))
			{
				if (questId != QuestId && QuestProgressDictionary.Instance.HasQuestIdBeenStarted(questId))
				{
					return false;
				}
			}
			return true;
		}

		public bool Matches(IMatchable matchable)
		{
			return Matches();
		}
	}
}
