/*
 * Serializable game context model that holds events keyed by id, so they can be enumerated as
 * ILimitedTimeEvent and looked up by id.
 */
using Belsavel.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.LimitedTimeEvents
{

	[Serializable]
	public class LimitedTimeEventList : GameContextModel<LimitedTimeEventListMessage>, IEnumerable<ILimitedTimeEvent>, ILimitedTimeEventList
	{
        private Dictionary<int, LimitedTimeEvent> _eventsDictionary = new Dictionary<int, LimitedTimeEvent>();

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();			
		}
		
		public IEnumerator<ILimitedTimeEvent> GetEnumerator()
		{
			// Yields events in dictionary order, which is not sorted by id or time.
			foreach (KeyValuePair<int, LimitedTimeEvent> kv in _eventsDictionary)
			{
				yield return kv.Value;
			}
		}
		
		public ILimitedTimeEvent GetEventById(int eventId)
		{
			// An unknown id returns null instead of throwing.
			return _eventsDictionary.GetValueOrDefault(eventId);
		}

		protected override void HandleDataUpdated(LimitedTimeEventListMessage data)
		{			
		}
	}
}
