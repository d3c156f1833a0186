/*
 * Game context model holding each event's progress by event id. It is rebuilt from the server list
 * on every data update and can be extended locally with AddEventProgress.
 */
using Belsavel.Core;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.LimitedTimeEvents
{
	public class LimitedTimeEventProgressDictionary : GameContextModel<LimitedTimeEventProgressListMessage, LimitedTimeEventProgressDictionary>
	{
		private Dictionary<int, LimitedTimeEventProgress> _eventProgressDictionary = new Dictionary<int, LimitedTimeEventProgress>();
		
		public LimitedTimeEventProgress GetEventProgressById(int eventId)
		{
			return _eventProgressDictionary.GetValueOrDefault(eventId);
		}
		
		protected override void HandleDataUpdated (LimitedTimeEventProgressListMessage data)
		{
			// Clearing first means a null message or null values leaves the dictionary empty
			// rather than holding stale entries.
			_eventProgressDictionary.Clear();
			
			if(data == null || data.values == null) {
				return;
			}
			
			for(int i = 0; i < data.values.Length; i ++)
			{
				LimitedTimeEventProgress eventProgress = new LimitedTimeEventProgress( data.values[i] );
				// Dictionary.Add throws on a repeated event id, so the server list must not repeat
				// ids.
				_eventProgressDictionary.Add(eventProgress.EventId, eventProgress);
			}
		}
		
		/// <summary>
		/// Throws if progress for this event id is already stored.
		/// </summary>
		public void AddEventProgress(LimitedTimeEventProgress eventProgress)
		{
			_eventProgressDictionary.Add(eventProgress.EventId, eventProgress);
		}
	}
}
