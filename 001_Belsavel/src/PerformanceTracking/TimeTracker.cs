using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.PerformanceTracking
{
    /// <summary>
    /// Times named spans in milliseconds while tracking is enabled. An ended timer keeps its time,
    /// so it can still be read until the key is started again.
    /// </summary>
    public class TimeTracker : MonoBehaviour
    {
        protected Dictionary<string, S8Stopwatch> _timers = new Dictionary<string, S8Stopwatch>();

        private bool _isTimeTrackingEnabled;

        /// <summary>
        /// Turning tracking off drops every timer.
        /// </summary>
        public virtual void EnableTimeTracking(bool enabled)
        {
            _isTimeTrackingEnabled = enabled;
            if (!enabled)
            {
                _timers.Clear();
            }
        }

        /// <summary>
        /// Starts the key from zero, also when it was already running; false while tracking is off.
        /// </summary>
        public bool StartTimer(string key)
        {
            if (!_isTimeTrackingEnabled)
            {
                return false;
            }
            var timer = new S8Stopwatch();
            timer.Start();
            _timers[key] = timer;
            return true;
        }

        public bool CanEndTimer(string key)
        {
            S8Stopwatch timer;
            return _isTimeTrackingEnabled && _timers.TryGetValue(key, out timer) && timer.IsRunning;
        }

        /// <summary>
        /// False, doing nothing, when the key is not running.
        /// </summary>
        public bool EndTimer(string key)
        {
            if (!CanEndTimer(key))
            {
                return false;
            }
            _timers[key].Stop();
            OnTimerComplete(key, _timers[key].ElapsedMilliseconds, false);
            return true;
        }

        /// <summary>
        /// 0 for a key never started.
        /// </summary>
        public long ElapsedTimeForKey(string key)
        {
            S8Stopwatch timer;
            return _timers.TryGetValue(key, out timer) ? timer.ElapsedMilliseconds : 0;
        }

        /// <summary>
        /// Called when a timer ends, with its time. Does nothing here.
        /// </summary>
        protected virtual void OnTimerComplete(string key, long timeElapsed, bool timedOut)
        {
        }
    }
}
