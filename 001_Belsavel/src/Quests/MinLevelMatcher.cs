using Belsavel.Core;

namespace Belsavel.Quests
{
	/// <summary>
	/// Met once the player has reached the level. The requirement is the player's, so a matchable
	/// changes nothing.
	/// </summary>
	public class MinLevelMatcher : IRequirementMatcher
	{
		private int _minLevel;

		public void SetValueToCompare(int minLevel)
		{
			_minLevel = minLevel;
		}

		public bool Matches()
		{
			return UserInfo.Instance.Level >= _minLevel;
		}

		public bool Matches(IMatchable matchable)
		{
			return Matches();
		}
	}
}
