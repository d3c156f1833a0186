/*
 * An enumerable set of limited-time events with lookup by event id.
 */
using System.Collections;
using System.Collections.Generic;

namespace Belsavel.LimitedTimeEvents
{
    public interface ILimitedTimeEventList : IEnumerable<ILimitedTimeEvent>
    {
        ILimitedTimeEvent GetEventById(int eventId);
    }
}
