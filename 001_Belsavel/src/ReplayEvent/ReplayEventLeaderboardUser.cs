/*
 * Pairs a leaderboard user message with a rank and a bar type, both assigned after construction
 * because neither is read from the message.
 */
namespace Belsavel.ReplayEvent 
{
	public class ReplayEventLeaderboardUser
	{
		private ReplayEventLeaderboardUserMessage _userMessage;
		private int _rank;
		public LeaderboardBarType barType;

		public ReplayEventLeaderboardUser(ReplayEventLeaderboardUserMessage message)
		{
			_userMessage = message;
		}

		public ReplayEventLeaderboardUserMessage userMessage
		{
			get
			{
				return _userMessage;
			}
		}

		public int rank
		{
			get
			{
				return _rank;
			}
			set
			{
				_rank = value;
			}
		}
	}
}
