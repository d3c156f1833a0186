using Belsavel.Core;

namespace Belsavel.Quests
{
	/// <summary>
	/// Met from the release time on (unix seconds, on the server's clock as TimeUtils.Now keeps it).
	/// </summary>
	public class ReleaseTimeMatcher : IRequirementMatcher
	{
		private long _releaseTime;

		public void SetValueToCompare(long releaseTime)
		{
			_releaseTime = releaseTime;
		}

		public bool Matches()
		{
			return TimeUtils.Now >= _releaseTime;
		}

		public bool Matches(IMatchable matchable)
		{
			return Matches();
		}
	}
}
