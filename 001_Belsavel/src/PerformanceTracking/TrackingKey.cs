namespace Belsavel.PerformanceTracking
{
    /// <summary>
    /// Names a measurement and the tracker that times it.
    /// </summary>
    public class TrackingKey
    {
        public enum KeyType
        {
            LoadTime,
            DialogShowTime,
            Uptime
        }

        public static readonly TrackingKey kLaunchTrackingKey = new TrackingKey("launch", KeyType.LoadTime);
        public static readonly TrackingKey kLoginTrackingKey = new TrackingKey("login", KeyType.LoadTime);
        public static readonly TrackingKey kLoadTrackingKey = new TrackingKey("load", KeyType.LoadTime);
        /// <summary>
        /// Dialogs are timed under their own names, given with the key.
        /// </summary>
        public static readonly TrackingKey kDialogTrackingKey = new TrackingKey("dialog", KeyType.DialogShowTime);

        public TrackingKey(string key, KeyType type)
        {
            Key = key;
            Type = type;
        }

        public string Key { get; private set; }
        public KeyType Type { get; private set; }
    }
}
