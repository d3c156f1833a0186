/*
 * Holds one user's token count for one replay event, built either from a server
 * ReplayEventProgressMessage or fresh for the current user. The start time it carries is the outer
 * key of the progress dictionary, so a lookup made with an event's StartTime finds the record only
 * when the two are equal.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;

namespace Belsavel.ReplayEvent 
{
	public interface IReplayEventProgress
	{
		int EventId { get; }
		int UserId { get; }
		int CurrentNumberOfReplayEventTokens { get; set; }
		long EventStartTime { get; }
	}
	
	public class ReplayEventProgress : IReplayEventProgress
	{
		private int _userId;
		private int _eventId;
		private int _currentNumberOfReplayEventTokens;
		private long _eventStartTime;

		public ReplayEventProgress(ReplayEventProgressMessage eventProgressMessage)
		{
			_userId = eventProgressMessage.userId;
			_eventId = eventProgressMessage.eventId;
			_currentNumberOfReplayEventTokens = eventProgressMessage.currentNumberOfReplayEventTokens;
			_eventStartTime = eventProgressMessage.eventStartTime;
		}

		public ReplayEventProgress(int eventId)
		{
			// A fresh record belongs to the signed-in user, starts at zero tokens and keeps start
			// time 0 when the event id is not in the event dictionary.
			_userId = UserInfo.Instance.Id;
			_eventId = eventId;
			_currentNumberOfReplayEventTokens = 0;
			_eventStartTime = 0;
			IReplayEvent replayEvent = ReplayEventDictionaryFactory.GetReplayEventDictionary().LoadByEventId(eventId);
			if (replayEvent != null)
			{
				_eventStartTime = replayEvent.StartTime;
			}
		}

		public int EventId
		{
			get
			{
				return _eventId;
			}
		}

		public int UserId
		{
			get
			{
				return _userId;
			}
		}

		public int CurrentNumberOfReplayEventTokens
		{
			get
			{
				return _currentNumberOfReplayEventTokens;
			}
			set
			{
				_currentNumberOfReplayEventTokens = value;
			}
		}

		public long EventStartTime
		{
			get
			{
				return _eventStartTime;
			}
		}
	}
}
