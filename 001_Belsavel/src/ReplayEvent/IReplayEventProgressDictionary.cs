using System.Collections;
using System.Collections.Generic;

namespace Belsavel.ReplayEvent
{
	/// <summary>
	/// Interface for tracking user progress across multiple events that overlap in time.
	/// </summary>
    public interface IReplayEventProgressDictionary : IEnumerable<Dictionary<int, ReplayEventProgress>>
    {
		/// <summary>
		/// Needs both start time and event id, since events that overlap in time can share an id
		/// across runs.
		/// </summary>
		ReplayEventProgress GetEventProgress(long startTime, int eventId);
		void AddEventProgress(ReplayEventProgress eventProgress);
    }
}
