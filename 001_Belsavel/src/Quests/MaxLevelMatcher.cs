using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
	/// <summary>
	/// Met while the player is at most at the level. A quest the player has already started stays
	/// met when the player levels past it, so it can still be finished.
	/// </summary>
	public class MaxLevelMatcher : IRequirementMatcher
	{
		private int _maxLevel;

		public int QuestId { get; set; }

		public void SetValueToCompare(int maxLevel)
		{
			_maxLevel = maxLevel;
		}

		public bool Matches()
		{
			if (UserInfo.Instance.Level <= _maxLevel)
			{
				return true;
			}
			return QuestProgressDictionary.Instance.HasQuestIdBeenStarted(QuestId);
		}

		public bool Matches(IMatchable matchable)
		{
			return Matches();
		}
	}
}
