/*
 * Replay event progress dictionary that holds nothing. Progress lookups and both enumerators log a
 * message and return null, AddEventProgress only logs, and HandleDataUpdated ignores the data.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core.GameContext;

namespace Belsavel.ReplayEvent
{
	public class NullReplayEventProgressDictionary : IReplayEventProgressDictionary
	{
		IEnumerator IEnumerable.GetEnumerator()
		{
			AssertListNotSet();
			return null;
		}

		public void HandleDataUpdated(ReplayEventProgressListMessage data)
		{

		}

		/// <summary>
		/// Returns null for any startTime and eventId, so callers must handle a missing progress
		/// entry.
		/// </summary>
		public ReplayEventProgress GetEventProgress(long startTime, int eventId)
		{
			AssertListNotSet();
			return null;
		}

		public void AddEventProgress (ReplayEventProgress eventProgress)
		{
			AssertListNotSet ();
		}
			
		public IEnumerator<Dictionary<int,ReplayEventProgress>> GetEnumerator()
		{
			AssertListNotSet();
			return null;
		}

		private void AssertListNotSet()
		{
			UnityEngine.Debug.Log ("Replay Event Progess Dictionary not set. Please use either the shared ReplayEventProgessDicationary or an AppReplayEventProgessDictionary that calls ReplayEventProgessDictionary::SetReplayEventProgessDictionary");
		}
	}
}
