// Stands in for the Unity engine: the social platform (game services sign-in, scores,
// achievements). No account is signed in, so nothing is reported and every report fails.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		private class LocalUser : ILocalUser
		{
			public string id { get { return null; } }
			public string userName { get { return null; } }
			public bool authenticated { get { return false; } }
		}

		private static readonly ILocalUser _localUser = new LocalUser();

		public static ILocalUser localUser
		{
			get { return _localUser; }
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (callback != null)
				callback(localUser.authenticated);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (callback != null)
				callback(localUser.authenticated);
		}

		public static void ShowAchievementsUI() {}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		string id { get; }
		string userName { get; }
		bool authenticated { get; }
	}

	public struct Range
	{
		public int from;
		public int count;

		public Range(int fromValue, int valueCount)
		{
			from = fromValue;
			count = valueCount;
		}
	}
}
