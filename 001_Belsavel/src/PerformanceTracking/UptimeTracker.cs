using System.Collections.Generic;
using Belsavel.Game;
using Belsavel.JalneLio;

namespace Belsavel.PerformanceTracking
{
    /// <summary>
    /// Times spans named by a key and a piece of data, and keeps one record per ended span until it
    /// is flushed. Records are made only while the uptime tracker is registered with the logger.
    /// </summary>
    public class UptimeTracker : TimeTracker
    {
        private const string kTimerKeySeparator = ":";

        private Dictionary<string, KeyValuePair<string, string>> _timerKeyParts = new Dictionary<string, KeyValuePair<string, string>>();
        private List<UptimeTrackData> _queuedData = new List<UptimeTrackData>();

        public bool StartTimerWithKeyAndData(string key, string data)
        {
            string timerKey = key + kTimerKeySeparator + data;
            _timerKeyParts[timerKey] = new KeyValuePair<string, string>(key, data);
            return StartTimer(timerKey);
        }

        public bool EndTimerWithKeyAndData(string key, string data)
        {
            return EndTimer(key + kTimerKeySeparator + data);
        }

        public bool HasData()
        {
            return _queuedData.Count > 0;
        }

        /// <summary>
        /// Turning tracking off drops the records not yet flushed.
        /// </summary>
        public override void EnableTimeTracking(bool enabled)
        {
            base.EnableTimeTracking(enabled);
            if (!enabled)
            {
                _queuedData.Clear();
            }
        }

        /// <summary>
        /// Hands out the queued records and empties the queue.
        /// </summary>
        public List<UptimeTrackData> FlushData()
        {
            var data = new List<UptimeTrackData>(_queuedData);
            _queuedData.Clear();
            return data;
        }

        protected override void OnTimerComplete(string key, long timeElapsed, bool timedOut)
        {
            base.OnTimerComplete(key, timeElapsed, timedOut);

            UptimeTrackData trackData = S8Logger.Instance.GetTrackDataWithCategory<UptimeTrackData>(UptimeJalneLioTracker.CAT_UPTIME_DATA);
            if (trackData == null)
            {
                return;
            }
            KeyValuePair<string, string> keyParts = _timerKeyParts[key];
            trackData.Key = keyParts.Key;
            trackData.Data = keyParts.Value;
            trackData.UptimeMilliSec = timeElapsed;
            _queuedData.Add(trackData);
        }
    }
}
