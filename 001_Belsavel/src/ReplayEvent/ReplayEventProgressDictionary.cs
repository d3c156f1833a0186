/*
 * Stores replay event progress records in two levels, first by event start time and then by event
 * id, and rebuilds them from each ReplayEventProgressListMessage the game context delivers.
 * Records added locally through AddEventProgress go into the same structure, so the next data
 * update, which clears everything first, removes them. As with the event dictionary, constructing
 * an instance registers it with the factory, which otherwise returns one shared
 * NullReplayEventProgressDictionary.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;

namespace Belsavel.ReplayEvent 
{
	public interface IReplayEventProgressDictionary : IEnumerable<Dictionary<int,ReplayEventProgress>>
	{
		ReplayEventProgress GetEventProgress(long startTime, int eventId);
		void AddEventProgress(ReplayEventProgress eventProgress);
	}
	
	public class ReplayEventProgressDictionary : GameContextModel<ReplayEventProgressListMessage>, IReplayEventProgressDictionary
	{
		/// <summary>
		/// With start time as the outer key, one event id can hold separate records under different
		/// start times.
		/// </summary>
		private Dictionary<long, Dictionary<int, ReplayEventProgress>> _eventProgressDictionary = new Dictionary<long, Dictionary<int, ReplayEventProgress>>();
		
		public ReplayEventProgressDictionary()
		{
			ReplayEventProgressDictionaryFactory.SetReplayEventProgressDictionary(this);
		}
		
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		protected override void HandleDataUpdated(ReplayEventProgressListMessage data) 
		{
			_eventProgressDictionary.Clear();
			
			if (data == null || data.values == null)
				return;
			
			for (int i=0; i < Data.values.Length; i++)
			{
				ReplayEventProgress progress = new ReplayEventProgress(data.values[i]);
				Dictionary<int, ReplayEventProgress> eventDictionary = _eventProgressDictionary.GetValueOrCreateNew(progress.EventStartTime);
				// A second record with the same start time and event id makes Add throw.
				eventDictionary.Add(progress.EventId, progress);
			}
		}

		public ReplayEventProgress GetEventProgress(long startTime, int eventId)
		{
			// Returns null when either the start time or the event id has no entry.
			Dictionary<int, ReplayEventProgress> eventProgress = _eventProgressDictionary.GetValueOrDefault(startTime);
			if (eventProgress != null)
			{
				return eventProgress.GetValueOrDefault(eventId);
			}
			return null;
		}
		
		public void AddEventProgress(ReplayEventProgress eventProgress)
		{
			Dictionary<int, ReplayEventProgress> eventProgressDictionary = _eventProgressDictionary.GetValueOrCreateNew(eventProgress.EventStartTime);
			// Adding a record whose start time and id are already present throws, so the manager
			// checks GetEventProgress before adding.
			eventProgressDictionary.Add(eventProgress.EventId, eventProgress);
		}

		/// <summary>
		/// Yields one inner dictionary per start time rather than individual records.
		/// </summary>
		public IEnumerator<Dictionary<int, ReplayEventProgress>> GetEnumerator()
		{
			using (Dictionary<long, Dictionary<int, ReplayEventProgress>>.Enumerator enumerator = _eventProgressDictionary.GetEnumerator())
            {
	            while (enumerator.MoveNext())
	            {
		            yield return enumerator.Current.Value;
	            }
            }
		}
	}
	
	public class ReplayEventProgressDictionaryFactory
    {
        private static IReplayEventProgressDictionary _replayEventProgressList;
        private static IReplayEventProgressDictionary _defaultReplayEventProgressList;

		public ReplayEventProgressDictionaryFactory()
		{
		}

        public static IReplayEventProgressDictionary GetReplayEventProgressDictionary()
        {
            if (_replayEventProgressList == null)
            {
                return GetDefaultReplayEventProgessDictionary();
            }
            else
            {
                return _replayEventProgressList;
            }
        }

        private static IReplayEventProgressDictionary GetDefaultReplayEventProgessDictionary()
        {
            if (_defaultReplayEventProgressList == null)
            {
                _defaultReplayEventProgressList = new NullReplayEventProgressDictionary();
            }
            return _defaultReplayEventProgressList;
        }

        public static void SetReplayEventProgressDictionary(IReplayEventProgressDictionary replayEventProgessList)
        {
            // The last call wins, and the dictionary constructor makes this call, so the most
            // recently built instance is returned from then on.
            _replayEventProgressList = replayEventProgessList;
        }
    }

}
