/*
 * Obsolete untyped listener receiving any IEvent; the generic IEventListener<T> replaces it.
 */
using System;

namespace Belsavel.Events
{
    [Obsolete("Use IEventListener<T> instead")]
    public interface IEventListener : IEventListenerBase
    {
        void OnEventReceived(IEvent eventReceived);
    }
}
