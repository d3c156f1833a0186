/*
 * Implements the notification interface with no native calls at all. Every method does nothing,
 * the token and registration error are empty strings, and DeviceNotificationsEnabled is false, so
 * callers can hold this object through the same interface and each call simply has no effect.
 */
namespace Belsavel.Core
{
    public class DeviceNotificationsDefault : DeviceNotifications
    {
        public DeviceNotificationsDefault()
            : base()
        {
            
        }
        #region implemented abstract members of DeviceNotifications
        public override string NotificationToken {
            get {
                return string.Empty;
            }
        }
        
        public override void GetNotificationTokenAsync(string returnGameObject, string functionName) {
        }
        
        public override void RegisterForRemoteNotification() {
        }

        public override void UnregisterForRemoteNotification () {
        }

        /// <summary>
        /// False tells callers there is no notification support behind this implementation.
        /// </summary>
        public override bool DeviceNotificationsEnabled {
            get {
                return false;
            }
        }
        #endregion
        
        public override void ScheduleNotification(int seconds, string message, string header, int category, string summaryText, string name) {
        }

        public override void CancelAllLocalNotifications(bool trackingEnabled) {
        }

        public override void ClearAllLocalNotifications() {
        }
        
        public override void ClearAllRemoteNotifications() {
        }
        
        public override string RegistrationError {
            get {
                return string.Empty;
            }
        }
    }
}
