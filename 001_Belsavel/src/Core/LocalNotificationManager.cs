/*
 * Wipes pending device notifications when the component wakes and on every pause and resume, and
 * schedules fresh local notifications only when the app is paused. The collector class is chosen
 * in the inspector and created once in Awake. Its notification list feeds
 * ScheduleLocalNotifications, and its TrackingEnabled flag goes into every cancel call and decides
 * whether a change event is sent recording each notification's absolute fire time. For testing
 * users, a static debug speedup shortens the delays. A user-info listener registers or unregisters
 * remote notifications when the notification setting changes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Protobuf;
using Belsavel.Core.GameContext;
using Belsavel.Core.AppConstants;

namespace Belsavel.Core
{
	public class LocalNotificationManager : MonoBehaviour
	{
		/// <summary>
		/// The selected type must implement ILocalNotificationCollector, and
		/// Activator.CreateInstance in Awake needs it to have a public parameterless constructor.
		/// </summary>
		[TypeReferences.ClassExtends(typeof(ILocalNotificationCollector))]
		public TypeReferences.ClassTypeReference notificationCollector;

		/// <summary>
		/// Each value other than Normal divides a delay so that one minute, hour or day of real
		/// delay becomes one second.
		/// </summary>
		public enum LocalNotificationAccelerationForDebug
		{
		    Normal = 0,
		    Min2sec,
		    Hour2sec,
		    Day2sec
		}
		/// <summary>
		/// Static, so every instance shares one setting; it is applied only when
		/// UserInfo.Instance.IsTestingUser is true.
		/// </summary>
		public static LocalNotificationAccelerationForDebug notificationSpeedupForDebug = LocalNotificationAccelerationForDebug.Normal;

		private ILocalNotificationCollector _cachedCollector;

		void Awake()
		{
			// Awake has to assign the collector before OnApplicationPause runs, because both of
			// them dereference _cachedCollector.
			_cachedCollector = (ILocalNotificationCollector)Activator.CreateInstance(notificationCollector.Type);
            // Clean out any old notifications.
			DeviceNotifications.Instance.CancelAllLocalNotifications(_cachedCollector.TrackingEnabled);
			DeviceNotifications.Instance.ClearAllLocalNotifications();
			DeviceNotifications.Instance.ClearAllRemoteNotifications();
            // The handler is removed again in OnDestroy, so the static event stops calling a
            // destroyed component.
            UserInfo.OnUserInfoChanged += OnNotificationSettingsChanged;
        }

		void OnDestroy()
		{
		    UserInfo.OnUserInfoChanged -= OnNotificationSettingsChanged;
		}

		/// <summary>
		/// Unity calls this with true when the app goes to the background and false when it
		/// returns. Both times the pending notifications are wiped, but they are rebuilt only on
		/// pause, so scheduled notifications exist only while the app is in the background.
		/// </summary>
		void OnApplicationPause(bool pauseStatus)
		{
			DeviceNotifications.Instance.CancelAllLocalNotifications(_cachedCollector.TrackingEnabled);
			DeviceNotifications.Instance.ClearAllLocalNotifications();
			DeviceNotifications.Instance.ClearAllRemoteNotifications();

			if (pauseStatus)
			{
				ScheduleLocalNotifications();
			}
		}

	    /// <summary>
	    /// Any change to a key other than Notifications is ignored.
	    /// </summary>
	    private void OnNotificationSettingsChanged(UserInfo.UserInfoKeyType key)
	    {
	        if (key != UserInfo.UserInfoKeyType.Notifications)
	        {
	            return;
	        }
	        if (UserInfo.Instance.AllLocalNotificationEnabled)
	        {
	            DeviceNotifications.Instance.RegisterForRemoteNotification();
	        }
	        else
	        {
	            DeviceNotifications.Instance.UnregisterForRemoteNotification();
	        }
	    }

		/// <summary>
		/// Integer division truncates toward zero: with Hour2sec, 7200 becomes 2 and 3599 becomes
		/// 0, so the notification fires at once.
		/// </summary>
		private int CalculateTimeRemainingForDebug(int timeRemaining, LocalNotificationAccelerationForDebug notificationSpeedupForDebug)
		{
			switch (notificationSpeedupForDebug) {
				case LocalNotificationAccelerationForDebug.Day2sec:
					timeRemaining = timeRemaining / (24 * 60 * 60);
					break;
				case LocalNotificationAccelerationForDebug.Hour2sec:
					timeRemaining = timeRemaining / (60 * 60);
					break;
				case LocalNotificationAccelerationForDebug.Min2sec:
					timeRemaining = timeRemaining /60;
					break;
				default:
					break;
			}
			return timeRemaining;
		}

		/// <summary>
		/// Nothing is scheduled unless the user setting and the device both allow notifications.
		/// </summary>
		void ScheduleLocalNotifications()
		{
            if (!UserInfo.Instance.AllLocalNotificationEnabled)
            {
                return;
            }
            if (!DeviceNotifications.Instance.DeviceNotificationsEnabled)
            {
                return;
            }
			List<ILocalNotification> list = _cachedCollector.FetchScheduledLocalNotification();

			for (int i = 0; i < list.Count; ++i)
			{
				var cachedLN = list[i];
				// Only this local copy is accelerated, so the change event built below still
				// records the unaccelerated TimeRemaining.
				int timeRemaining = cachedLN.TimeRemaining;
				if (UserInfo.Instance.IsTestingUser)
				{
				    timeRemaining = CalculateTimeRemainingForDebug(timeRemaining, notificationSpeedupForDebug);
				}

                string notificationMessage = cachedLN.NotificationMessage;
                string summaryText = cachedLN.SummaryText;
                // When the shared constant is set, both the message and the summary are converted
                // before they reach the device.
                if (SharedConstants.Instance.ShouldLNConvertUnicodePointToUTF8)
                {
                    notificationMessage = notificationMessage.ConvertUnicodePointToUTF8();
                    summaryText = summaryText.ConvertUnicodePointToUTF8();
                }
                DeviceNotifications.Instance.ScheduleNotification(timeRemaining, notificationMessage,
					cachedLN.Header, cachedLN.Category, summaryText, cachedLN.Name);
			}

			// The event is sent only if at least one notification was scheduled and the collector
			// has tracking enabled.
			if (list.Count > 0 && _cachedCollector.TrackingEnabled)
			{
				var message = CreateLocalNotificationsScheduledChangeEventMessage(list);
				ChangeEventController.Instance.AddChangeEvent(message);
			}
		}

		LocalNotificationsScheduledChangeEventMessage CreateLocalNotificationsScheduledChangeEventMessage(List<ILocalNotification> list)
		{
			LocalNotificationsScheduledChangeEventMessage m = new LocalNotificationsScheduledChangeEventMessage();
			m.notifications = new StringToIntDictionaryMessage();
			int now = (int)TimeUtils.Now;
			for (int i = 0; i < list.Count; ++i)
			{
				// The key is the notification name and the value is the current time plus the
				// seconds remaining; for example, now 1,000,000 and 3600 remaining give 1,003,600.
				m.notifications.data.Add(list[i].Name, list[i].TimeRemaining + now);
			}
			return m;
		}
	}
}
