namespace Belsavel.Core
{
    /// <summary>
    /// Multiplatform wrapper for device notifications, both local and remote
    /// </summary>
    public abstract class DeviceNotifications
    {
        /// <summary>
        /// Created lazily on first access and never replaced. This getter always creates the
        /// Android implementation, on every platform.
        /// </summary>
        private static DeviceNotifications _instance;

        public static DeviceNotifications Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DeviceNotificationsAndroid();
                }
                return _instance;
            }
        }

        /// <summary>
        /// How to retrieve the notification token. Once the token has been retrieved, it should be accessible from NotificationToken
        /// </summary>
        public abstract void GetNotificationTokenAsync(string returnGameObject, string functionName);

        /// <summary>
        /// If you want notifications to be opt-in, call goe to this location. Not explicitly needed for iOS but good call
        /// this function since you can also ask for NotificationToken to see if it has been set to determine if you are registered
        /// </summary>
        public abstract void RegisterForRemoteNotification();

        /// <summary>
        /// Removes any remote notifications from the device including any notifications accessible through 
        /// NotificationHandler.UserAcceptedNotification()
        /// </summary>
        public abstract void UnregisterForRemoteNotification();

        /// <summary>
        /// Returns if the device supports notifications or not.
        /// </summary>
        public abstract bool DeviceNotificationsEnabled { get; }

        /// <summary>
        /// Schedules local notification on the device. Will fail silently if you have scheduled more
        /// notifications than the device allows.
        /// </summary>
        public void ScheduleNotification(int seconds, string message, string header)
        {
            // Uses -1 for no category, with null summary text and null name. Per the overload's
            // remarks, a null name means each notification is unique and cannot be cancelled by
            // tag.
            ScheduleNotification(seconds, message, header, -1, null, null);
        }

        /// <summary>
        /// Schedules local notification on the device. Will fail silently if you have scheduled more
        /// notifications than the device allows.
        /// </summary>
        /// <param name="seconds">The seconds from now till the notification should show.</param>
        /// <param name="message">The body of the message to display</param>
        /// <param name="header">The header of the message to display (UI specific)</param>
        /// <param name="category">Android: The category of notification to send. -1 Indicates no category.</param>
        /// <param name="summaryText">Android: The summary text to display.</param>
        /// <param name="name">Android: The tag for the notification. Indicates what the type of notification is.
        /// This allows notifications to be canceled if needed. Can be null to show infinite unique notifications.</param>
        public abstract void ScheduleNotification(int seconds, string message, string header, int category, string summaryText, string name);

        /// <summary>
        /// Removes all local notifications scheduled. Please use this sparingly since this will also remove remote notifications from
        /// from the notification tray on iOS.
        /// </summary>
        public abstract void CancelAllLocalNotifications(bool trackingEnabled);

        /// <summary>
        /// Android: Clears both active and pending notifications from the notification tray.
        /// </summary>
        public abstract void ClearAllLocalNotifications();

        /// <summary>
        /// Android: Clears remote notifications from the tray.
        /// </summary>
        public abstract void ClearAllRemoteNotifications();

        /// <summary>
        /// Locally stored notification token returned back from the API. Can be used depending on your system to determine if you
        /// are registered for remote notifications or not
        /// </summary>
        public abstract string NotificationToken { get; }

        /// <summary>
        /// An error if any is supplied on failed registration. This is a last resort since reported registration errors aren't always
        /// accurate as to the error.
        /// </summary>
        public abstract string RegistrationError { get; }
    }
}
