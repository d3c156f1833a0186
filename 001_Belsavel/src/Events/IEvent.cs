namespace Belsavel.Events
{
    /// <summary>
    /// The identifier is the key EventManager uses, so two event types must never return the same
    /// string.
    /// </summary>
    public interface IEvent
    {
        /// <summary>
        /// Returns a unique string identifier that EventManager can use to add / remove / dispatch this event.
        /// 
        /// For example:
        /// 
        /// public class GameUpdatedEvent : IEvent
        /// {
        ///     public string GetEventIdentifier()
        ///     {
        ///         return "GameUpdatedEvent";
        ///     }
        /// }
        /// </summary>
        /// <returns>A unique string identifier.</returns>
        string GetEventIdentifier();
    }
}
