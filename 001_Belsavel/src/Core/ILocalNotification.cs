namespace Belsavel.Core
{
    /// <summary>
    /// Interface for local notifications
    /// </summary>
    public interface ILocalNotification
    {
        /// <summary>
        /// Text that will be displayed to the user when the notification is processed
        /// </summary>
        string NotificationMessage { get; }

        /// <summary>
        /// Time remaining when the notification is being generated
        /// </summary>
        int TimeRemaining { get; }

        /// <summary>
        /// Header of the notification
        /// </summary>
        string Header { get; }

        /// <summary>
        /// Type of the notification
        /// </summary>
        int Type { get; }

        /// <summary>
        /// Category of the notification message
        /// </summary>
        int Category { get; }

        /// <summary>
        /// Count of how many grouped items contribute to the notification
        /// </summary>
        string SummaryText { get; }

        /// <summary>
        /// Name of the object that generated the notification
        /// </summary>
        string Name { get; }

    }
}
