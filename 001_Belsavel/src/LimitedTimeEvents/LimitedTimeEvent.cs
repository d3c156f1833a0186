/*
 * Wraps one event message and exposes its id, time window, type and minimum level as read-only
 * properties that read the message on each access.
 */
using UnityEngine;

namespace Belsavel.LimitedTimeEvents
{
	public class LimitedTimeEvent : ILimitedTimeEvent
	{
		private LimitedTimeEventMessage _eventMessage;
		
		/// <summary>
		/// The message is kept as given; if it is null, each of the five data properties throws on
		/// access.
		/// </summary>
		public LimitedTimeEvent(LimitedTimeEventMessage message)
        {
            _eventMessage = message;
        }

		public int EventId
        {
            get { return _eventMessage.eventId; }
        }
		 
		public int StartTime
        {
            get { return _eventMessage.startTime; }
        }
		 
		public int EndTime
        {
            get { return _eventMessage.endTime; }
        }
		 
		public int EventType
        {
            get { return _eventMessage.eventType; }
        }

		public int MinLevel
        {
            get { return _eventMessage.minLevel; }
        }
		
		public bool IsUpcomingEvent()
		{
			return false;
		}
		
		public bool IsActiveEvent()
		{
			return false;
		}

		public bool IsExpiredEvent()
		{
			return false;
		}
		
		public bool IsAlmostExpiredEvent()
		{
			return false;
		}

		public ILimitedTimeEventTask GetCurrentTask()
		{
			return null;
		}
		
		public LimitedTimeEventProgress GetEventProgress()
		{
			return null;
		}
	}
}
