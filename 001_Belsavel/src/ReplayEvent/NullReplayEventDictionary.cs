/*
 * Replay event dictionary that holds nothing. Lookups and both enumerators log a message and
 * return null, while GetReplayEventList returns a new empty list.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core.GameContext;

namespace Belsavel.ReplayEvent
{
	public class NullReplayEventDictionary : IReplayEventDictionary
	{
		IEnumerator IEnumerable.GetEnumerator()
		{
			AssertListNotSet();
			return null;
		}

		public IReplayEvent LoadByEventId(int eventId)
		{
			AssertListNotSet();
			return null;
		}

		public void HandleGameContextUpdated(Dictionary<string, object> updatedKeys)
		{
		}
			
		public List<IReplayEvent> GetReplayEventList()
		{
			return new List<IReplayEvent>();
		}

		/// <summary>
		/// Returns null rather than an empty enumerator, so only GetReplayEventList gives a value
		/// that can be iterated.
		/// </summary>
		public IEnumerator<IReplayEvent> GetEnumerator()
		{
			AssertListNotSet();
			return null;
		}

		private void AssertListNotSet()
		{
			UnityEngine.Debug.Log ("Replay Event Dictionary not set. Please use either the shared ReplayEventDicationary or an AppReplayEventDictionary that calls ReplayEventDictionary::SetReplayEventDictionary");
		}
	}
}
