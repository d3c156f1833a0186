using Belsavel.Core;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Game
{
    /// <summary>
    /// Supplies the notifications the app schedules.
    /// </summary>
    public interface IAppNotificationDataSource
    {
        /// <summary>
        /// Implementors should retrieve all the notifications here.
        /// </summary>
        /// <returns>List of all the notifications.</returns>
        List<AppScheduledLocalNotification> GetScheduledNotification();
    }
}
