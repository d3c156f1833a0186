using System;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Game
{
    /// <summary>
    /// Stands for one source of local notifications while it lives: from creation until Dispose,
    /// the source's notifications are among those scheduled when the app goes to the background.
    /// </summary>
    public class AppLocalNotificationGenerator : IDisposable
    {
        private static readonly List<AppLocalNotificationGenerator> _generators = new List<AppLocalNotificationGenerator>();

        private IAppNotificationDataSource _dataSource;

        public AppLocalNotificationGenerator(IAppNotificationDataSource dataSource)
        {
            _dataSource = dataSource;
            _generators.Add(this);
        }

        public void Dispose()
        {
            _generators.Remove(this);
        }

        /// <summary>
        /// The notifications of every live source. Those with the same name are one notification,
        /// at the soonest time, whose summary counts them.
        /// </summary>
        public static List<ILocalNotification> CollectScheduledNotifications()
        {
            var byName = new Dictionary<string, AppScheduledLocalNotification>();
            var counts = new Dictionary<string, int>();
            var result = new List<ILocalNotification>();
            foreach (AppLocalNotificationGenerator generator in _generators.ToArray())
            {
                List<AppScheduledLocalNotification> notifications = generator._dataSource.GetScheduledNotification();
                if (notifications == null)
                {
                    continue;
                }
                foreach (AppScheduledLocalNotification notification in notifications)
                {
                    if (notification == null || notification.TimeRemaining <= 0)
                    {
                        continue;
                    }
                    AppScheduledLocalNotification first;
                    if (!byName.TryGetValue(notification.Name, out first))
                    {
                        byName[notification.Name] = notification;
                        counts[notification.Name] = 1;
                        result.Add(notification);
                        continue;
                    }
                    counts[notification.Name]++;
                    first.TimeRemaining = Math.Min(first.TimeRemaining, notification.TimeRemaining);
                    first.SummaryText = counts[notification.Name].ToString();
                }
            }
            return result;
        }
    }

    public static class AppLocalNotificationGeneratorFactory
    {
        public static AppLocalNotificationGenerator CreateGenerator(IAppNotificationDataSource dataSource)
        {
            return new AppLocalNotificationGenerator(dataSource);
        }
    }

    /// <summary>
    /// The collector that LocalNotificationManager is set to make: the game's local notifications,
    /// reported to the server once scheduled.
    /// </summary>
    public class AppLocalNotificationCollector : ILocalNotificationCollector
    {
        public bool TrackingEnabled
        {
            get { return true; }
        }

        public List<ILocalNotification> FetchScheduledLocalNotification()
        {
            return AppLocalNotificationGenerator.CollectScheduledNotifications();
        }
    }
}
