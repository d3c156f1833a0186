using System;

namespace Belsavel.Events
{
    /// <summary>
    /// Represents an event type.
    /// </summary>
    interface IEventType
    {
        /// <summary>
        /// Gets a unique identifier for the event.
        /// </summary>
        /// <returns>The identifier.</returns>
        String GetEventIdentifier();
    }
}
