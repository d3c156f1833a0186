using Belsavel.Core;

namespace Belsavel.Game
{
    /// <summary>
    /// A local notification that a game object asks for: its type (one of LocalNotificationPriority),
    /// its category, how many seconds from now it fires, the id of what it is about, and its text,
    /// the app string of the key filled with the arguments. Its name, key and id together, tells
    /// notifications apart.
    /// </summary>
    public class AppScheduledLocalNotification : ILocalNotification
    {
        private string _stringKey;
        private object[] _args;

        public AppScheduledLocalNotification(int type, int category, long timeRemaining, int id, bool isReminder, string stringKey, params object[] args)
        {
            Type = type;
            Category = category;
            TimeRemaining = (int)timeRemaining;
            Name = stringKey + ":" + id;
            SummaryText = "1";
            _stringKey = stringKey;
            _args = args;
        }

        #region ILocalNotification
        public string NotificationMessage
        {
            get { return AppStrings.Instance.StringForKey(_stringKey, _args); }
        }

        public int TimeRemaining { get; set; }

        public string Header
        {
            get { return AppConstants.Instance.NotificationHeader; }
        }

        public int Type { get; private set; }

        public int Category { get; private set; }

        public string SummaryText { get; set; }

        public string Name { get; private set; }
        #endregion
    }

    /// <summary>
    /// The types of the notifications that buildings ask for, as LocalNotificationPriority numbers
    /// them.
    /// </summary>
    public static class PushSources
    {
        public const int Landmark = LocalNotificationPriority.kPOIRepaired;
        public const int ReminderLandmarkLapsed = LocalNotificationPriority.kPOIRepairedReminder;
        public const int Container = LocalNotificationPriority.kContainerCompleted;
        public const int ReminderContainerLapsed = LocalNotificationPriority.kContainerReminder;
        public const int Construction = LocalNotificationPriority.kConstructionCompleted;
        public const int ReminderConstructionLapsed = LocalNotificationPriority.kConstructionCompletedReminder;
        public const int TimedOrder = LocalNotificationPriority.kTimedOrderSetRepaired;
        public const int ReminderTimedOrderLapsed = LocalNotificationPriority.kTimedOrderSetRepairedReminder;
    }

    /// <summary>
    /// The types of the timed order set's notifications.
    /// </summary>
    public static class NotificationType
    {
        public const int TimedOrderV2Remind = LocalNotificationPriority.kTimedOrderSetNewOrderSetReady;
        public const int TimedOrderV2OutOfTime = LocalNotificationPriority.kTimedOrderSetRunningOutOfTime;
    }

    /// <summary>
    /// Notification categories. Crafts are 0, base goods 1 and city hall revenue 5, as their
    /// callers give them.
    /// </summary>
    public static class PushNotificationTypes
    {
        public const int Production = 0;
        public const int Landmarks = 2;
        public const int TimedOrders = 3;
        public const int Containers = 4;
    }

    /// <summary>
    /// The category of notifications that come last.
    /// </summary>
    public static class NotificationPriority
    {
        public const int Lowest = 0;
    }
}
