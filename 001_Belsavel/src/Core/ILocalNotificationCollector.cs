namespace Belsavel.Core
{
    /// <summary>
    /// Interface for local notifications collectors
    /// </summary>
    public interface ILocalNotificationCollector
    {
        /// <summary>
        /// Indicates whether or not the current collector is currently tracking notifications
        /// </summary>
        bool TrackingEnabled{ get; }

        /// <summary>
        /// Returns a list of the notifications this collector has scheduled.
        /// </summary>
        System.Collections.Generic.List<ILocalNotification> FetchScheduledLocalNotification();
    }
}
