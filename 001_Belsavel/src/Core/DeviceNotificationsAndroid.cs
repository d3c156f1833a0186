/*
 * Bridges the game's notification interface to a Java helper object on Android. The constructor
 * binds that helper to Unity's current activity, and every later call forwards to it. Local
 * notifications get sequential ids from a counter kept in PlayerPrefs, next to two parallel arrays
 * that hold each notification's fire time and name. ScheduleNotification appends to all three.
 * CancelAllLocalNotifications reads them, reports them when tracking is on, cancels every id and
 * then resets them. The push token request waits until shared constants are available, because it
 * needs the project id they carry.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core.AppConstants;
using Belsavel.Core.ChangeEvents;
using Belsavel.Currency;
using UnityEngine;

namespace Belsavel.Core
{
    public class DeviceNotificationsAndroid : DeviceNotifications
    {
        /// <summary>
        /// Java helper created once in the constructor against the current activity; every native
        /// call in this class goes through it.
        /// </summary>
        AndroidJavaObject _s8AndroidUtils;
        public DeviceNotificationsAndroid()
            : base()
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity 
                = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            _s8AndroidUtils = new AndroidJavaObject("com.belsavel.S8DeviceNotifications", currentActivity);
        }
        
        #region implemented abstract members of DeviceNotifications
        /// <summary>
        /// Always null here; the token is requested through GetNotificationTokenAsync instead.
        /// </summary>
        public override string NotificationToken {
            get {
                return null;
            }
        }

        /// <summary>
        /// Returns at once. The request is made later from a coroutine, which passes
        /// returnGameObject and functionName to the Java side together with the project id.
        /// </summary>
        public override void GetNotificationTokenAsync(string returnGameObject, string functionName) {
            CoroutineHelper.StartCoroutine(WaitForSharedConstants(returnGameObject, functionName));
        }
        
        public override void RegisterForRemoteNotification() {
        }

        public override void UnregisterForRemoteNotification () {
            _s8AndroidUtils.Call("removeNotificationToken");
        }

        public override bool DeviceNotificationsEnabled {
            get {
                return true;
            }
        }
        #endregion
        
        /// <summary>
        /// Checks SharedConstants.IsAvailable() every 5 seconds with no limit, then makes exactly
        /// one Java call and ends.
        /// </summary>
        private System.Collections.IEnumerator WaitForSharedConstants(string returnGameObject, string functionName) {
            while (true) {
                if(SharedConstants.IsAvailable()) {
                    _s8AndroidUtils.Call("getNotificationTokenAsync", GameContextModel<ISharedConstants, SharedConstants>.Instance.AndroidProjectId, returnGameObject, functionName);
                    yield break;
                } else {
                    // wait and check again, the project id comes from the shared constants
                    yield return new WaitForSeconds(5.0f);
                }
            }
        }
        
        /// <summary>
        /// Appends one entry to the stored state. With a count of 2 and seconds 3600, Java gets id
        /// 2, the arrays gain Now + 3600 and the name, and the count becomes 3. A null name stores
        /// the message instead, so the stored names are what tracking reports on cancel.
        /// </summary>
        public override void ScheduleNotification(int seconds, string message, string header, int category, string summaryText, string name) {
            // The stored count doubles as the next id, so ids run 0, 1, 2… until the next cancel
            // resets the count to 0.
            int s8Id = PlayerPrefs.GetInt("androidNotificationCount");
            int[] scheduleTimes = PlayerPrefsX.GetIntArray("androidScheduledNotificationTimes");
            string[] notificationNames = PlayerPrefsX.GetStringArray("androidScheduledNotificationNames");
            
            // Each array is copied into one a slot longer because stored arrays are always
            // replaced whole, never edited in place.
            int[] newSchduleTimes = new int[scheduleTimes.Length + 1];
            Array.Copy(scheduleTimes, newSchduleTimes, scheduleTimes.Length);
            string[] newNotificationNames = new string[notificationNames.Length + 1];
            Array.Copy(notificationNames, newNotificationNames, notificationNames.Length);
            // Stored as an absolute time, not a delay, so the cancel message can report when each
            // notification would have fired.
            newSchduleTimes[newSchduleTimes.Length - 1] = seconds + (int)TimeUtils.Now;
            newNotificationNames[newNotificationNames.Length - 1] = name == null ? message : name;
            
            if(null == header) {
                header = Application.productName;
            }        
            // message and summary text are passed as UTF-16 bytes
            byte[] messageBytes = System.Text.Encoding.Unicode.GetBytes(message);
            // A null summary becomes an empty byte array instead of being passed on as null.
            byte[] summaryBytes = System.Text.Encoding.Unicode.GetBytes(summaryText == null ? string.Empty : summaryText);
            
            // send the local notification to Java
            _s8AndroidUtils.Call("scheduleNotification", s8Id, seconds, header, messageBytes, category, summaryBytes);
            
            // increase schedule count
            PlayerPrefs.SetInt("androidNotificationCount", s8Id + 1);
            // These writes come after the Java call, so if that call throws, the counter and
            // arrays are left unchanged.
            PlayerPrefsX.SetIntArray("androidScheduledNotificationTimes", newSchduleTimes);
            PlayerPrefsX.SetStringArray("androidScheduledNotificationNames", newNotificationNames);
        }
        
        public override void CancelAllLocalNotifications(bool trackingEnabled) {
            int s8Id = PlayerPrefs.GetInt("androidNotificationCount");
            int[] scheduleTimes = PlayerPrefsX.GetIntArray("androidScheduledNotificationTimes");
            string[] notificationNames = PlayerPrefsX.GetStringArray("androidScheduledNotificationNames");
            
            // With a count of zero nothing is reported or cancelled, but the stored values are
            // still reset below.
            if(s8Id > 0) {
                if (trackingEnabled) {
                    // notifications
                    LocalNotificationsCanceledChangeEventMessage message = new LocalNotificationsCanceledChangeEventMessage();
                    message.notifications = new Protobuf.StringToIntDictionaryMessage();
                    // Names are read by the index of the times array, which relies on
                    // ScheduleNotification having grown both arrays together.
                    for(int i = 0, count = scheduleTimes.Length; i < count; i++) {
                        //cancel time + 1, so that 'finish' notification works.
                        message.notifications.Update(notificationNames[i], scheduleTimes[i] + 1);
                    }
                    ChangeEventController.Instance.AddChangeEvent(message);
                }
                // Cancels ids 0 to count − 1, the same ids ScheduleNotification handed out.
                for(int i = 0; i < s8Id; i++) {
                    _s8AndroidUtils.Call("cancelNotification", i);
                }   
            }
            
            // reset s8Id
            PlayerPrefs.SetInt("androidNotificationCount", 0);
            PlayerPrefsX.SetIntArray("androidScheduledNotificationTimes", new int[0]);
            PlayerPrefsX.SetStringArray("androidScheduledNotificationNames", new string[0]);
        }

        public override void ClearAllLocalNotifications() {
            _s8AndroidUtils.Call("cancelAllRemoteNotification");
        }
        
        public override void ClearAllRemoteNotifications() {
            _s8AndroidUtils.Call("cancelAllRemoteNotification");
        }
        
        public override string RegistrationError {
            get {
                return string.Empty;
            }
        }
    }
}
