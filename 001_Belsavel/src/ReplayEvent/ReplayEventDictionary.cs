/*
 * Keeps the current replay events keyed by event id and rebuilds them from each
 * ReplayEventListMessage the game context delivers. Constructing an instance registers it with
 * ReplayEventDictionaryFactory, which is how other code reaches it; until one is registered, the
 * factory hands out one shared NullReplayEventDictionary.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;

namespace Belsavel.ReplayEvent
{
	public interface IReplayEventDictionary : IEnumerable<IReplayEvent>
	{
		IReplayEvent LoadByEventId(int sourceId);
	}

	public class ReplayEventDictionary : GameContextModel<ReplayEventListMessage>, IReplayEventDictionary
	{
		private Dictionary<int, IReplayEvent> _replayEventMap = new Dictionary<int, IReplayEvent>();

		public ReplayEventDictionary()
		{
			ReplayEventDictionaryFactory.SetReplayEventDictionary(this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		
		public IReplayEvent LoadByEventId(int sourceId)
		{
			// Returns null when no event has this id.
			return _replayEventMap.GetValueOrDefault(sourceId);
		}

		protected override void HandleDataUpdated(ReplayEventListMessage data) 
		{
			// Cleared first, so a null message or null value array leaves the map empty rather
			// than holding the previous events.
			_replayEventMap.Clear();
			
			if (data == null || data.values == null)
				return;
			
			for (int i=0; i < data.values.Length; i++)
			{
				IReplayEvent t = new ReplayEvent(data.values[i]);
				// Dictionary.Add throws on a repeated EventId, so each id may appear only once in
				// the message.
				_replayEventMap.Add(t.EventId, t);
			}
		}

		public IEnumerator<IReplayEvent> GetEnumerator()
		{
			// Lazy iterator over the values; changing the map while a caller is still enumerating
			// makes MoveNext throw.
			using (Dictionary<int, IReplayEvent>.Enumerator enumerator = _replayEventMap.GetEnumerator())
            {
	            while (enumerator.MoveNext())
	            {
		            yield return enumerator.Current.Value;
	            }
            }
		}
	}

	public class ReplayEventDictionaryFactory
    {
        private static IReplayEventDictionary _replayEventList;
        private static IReplayEventDictionary _defaultReplayEventList;

		public ReplayEventDictionaryFactory()
		{
		}

        public static IReplayEventDictionary GetReplayEventDictionary()
        {
            if (_replayEventList == null)
            {
                return GetDefaultReplayEventDictionary();
            }
            else
            {
                return _replayEventList;
            }
        }

        private static IReplayEventDictionary GetDefaultReplayEventDictionary()
        {
            if (_defaultReplayEventList == null)
            {
                _defaultReplayEventList = new NullReplayEventDictionary();
            }
            return _defaultReplayEventList;
        }

        public static void SetReplayEventDictionary(IReplayEventDictionary replayEventList)
        {
            // The last call wins, and the dictionary constructor makes this call, so the most
            // recently built instance is the one returned.
            _replayEventList = replayEventList;
        }
    }
}
