namespace Belsavel.Events
{
    /// <summary>
    /// Attach and Detach must be paired, or the listener stays subscribed.
    /// </summary>
    public interface IEventListenerBase
    {
        /// <summary>
        /// Called when a listener is added to the EventManager. This method should call
        /// EventManager.SubscribeListener(eventToListenTo, this).
        /// </summary>
        void AttachToEvents();

        /// <summary>
        /// Calls when a listener is explicitly removed from the EventManager. This method should call
        /// EventManager.UnsubscribeListener(eventToListenTo, this).
        /// </summary>
        void DetachFromEvents();
    }
}
