/*
 * An enumerable set of replay events that can also look one up by event id.
 */
using System.Collections;
using System.Collections.Generic;

namespace Belsavel.ReplayEvent
{
	public interface IReplayEventDictionary : IEnumerable<IReplayEvent>
	{
		IReplayEvent LoadByEventId(int eventId);
	}
}
