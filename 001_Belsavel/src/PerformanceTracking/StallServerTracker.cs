using System;
using System.Collections.Generic;
using Belsavel.PerformanceTracking.ChangeEvents;
using UnityEngine;

namespace Belsavel.PerformanceTracking
{
    /// <summary>
    /// Counts stalls, frames that take longer than stallThreshold seconds, and sums up their times
    /// for the server.
    /// </summary>
    public class StallServerTracker : MonoBehaviour
    {
        public float stallThreshold = 0.2f;

        private List<float> _stallTimes = new List<float>();

        public bool IsTrackingEnabled { get; private set; }

        public void SetEnableTracking(bool enabled)
        {
            if (IsTrackingEnabled != enabled)
            {
                IsTrackingEnabled = enabled;
                ResetTracking();
            }
        }

        public void ResetTracking()
        {
            _stallTimes.Clear();
        }

        public bool HasData()
        {
            return _stallTimes.Count > 0;
        }

        /// <summary>
        /// Null when no stall was seen. Otherwise the count, mean, longest and population standard
        /// deviation of the stall times in seconds; flushing starts a new count.
        /// </summary>
        public StallSampleMessage FlushData()
        {
            if (!HasData())
            {
                return null;
            }

            float sum = 0;
            float max = 0;
            foreach (float stallTime in _stallTimes)
            {
                sum += stallTime;
                max = Math.Max(max, stallTime);
            }
            float average = sum / _stallTimes.Count;
            float varianceSum = 0;
            foreach (float stallTime in _stallTimes)
            {
                varianceSum += (stallTime - average) * (stallTime - average);
            }

            var data = new StallSampleMessage();
            data.stalls = _stallTimes.Count;
            data.stallsAvg = average;
            data.stallsMax = max;
            data.stallsStdDeviation = (float)Math.Sqrt(varianceSum / _stallTimes.Count);

            ResetTracking();

            return data;
        }

        void Update()
        {
            if (IsTrackingEnabled && Time.unscaledDeltaTime > stallThreshold)
            {
                _stallTimes.Add(Time.unscaledDeltaTime);
            }
        }
    }
}
