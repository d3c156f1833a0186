/*
 * Static holder for the shared event list. Callers get the list set through SetEventsList, or a
 * lazily created null-object list while none is set.
 */
namespace Belsavel.LimitedTimeEvents
{
	public class LimitedTimeEventListFactory
	{
		private static ILimitedTimeEventList _eventsList;
		private static ILimitedTimeEventList DefaultEventsList
		{
			get
			{
				if(_defaultEventsList == null)
				{
					_defaultEventsList = new NullLimitedTimeEventList();
				}
				
				return _defaultEventsList;
			}
		}
		/// <summary>
		/// Created on first use by DefaultEventsList and reused afterwards.
		/// </summary>
		private static ILimitedTimeEventList _defaultEventsList;

		public static ILimitedTimeEventList GetEventsList()
		{
			if(_eventsList == null)
			{
				return DefaultEventsList;
			}
			
			return _eventsList;
		}

		/// <summary>
		/// Passing null makes later lookups fall back to the default list again.
		/// </summary>
		public static void SetEventsList(ILimitedTimeEventList eventsList)
		{
			_eventsList = eventsList;
		}
		
		public static ILimitedTimeEvent GetEventById(int eventId)
		{
			if(_eventsList == null)
			{
				return DefaultEventsList.GetEventById(eventId);
			}
			
			return _eventsList.GetEventById(eventId);
		}
	}
}
