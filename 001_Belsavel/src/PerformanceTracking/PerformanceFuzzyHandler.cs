/*
 * Turns frame-rate samples into a performance tier and notifies the listeners registered for that
 * tier. Samples go into a rolling window of five. Once the window is full, every sample recomputes
 * the average and maps it to a tier through thresholds scaled by the target frame rate. A tier
 * change only records the new tier and resets a cursor. Listeners are then called one per
 * following sample, in ascending TrackingPriority order, for as long as the tier holds.
 */
using System;
using System.Collections.Generic;

namespace Belsavel.PerformanceTracking
{
    public class PerformanceFuzzyHandler
    {
        private const int kSampleCount = 5;
        private const float kBaseFps = 60f;
        /// <summary>
        /// Enum.GetValues returns the values sorted by number, which GetTier relies on when
        /// scanning upward and downward.
        /// </summary>
        private PerformanceTier[] _tiers =
            (PerformanceTier[])Enum.GetValues(typeof(PerformanceTier));
        
        private class TrackingPriorityComparer : IComparer<IPerformanceListener>
        {
            public int Compare(IPerformanceListener e1, IPerformanceListener e2)
            {
                int e1Priority = e1.TrackingPriority();
                int e2Priority = e2.TrackingPriority();
                
                if (e1Priority == e2Priority)
                {
                    // Ties are broken by hash code so two listeners with equal priority are not
                    // treated as the same key by SortedList, which rejects duplicate keys.
                    return e1.GetHashCode().CompareTo(e2.GetHashCode());
                }
                
                return e1Priority.CompareTo(e2Priority);
            }
        }

        public PerformanceTier CurrentTier { get { return _currentTier; } }

        private int _targetFrameRate;
        private Dictionary<PerformanceTier, SortedList<IPerformanceListener, int>> _listeners;
        private PerformanceTier _lastTier;
        private PerformanceTier _currentTier;
        private Queue<float> _fpsSamples = new Queue<float>();
        /// <summary>
        /// Starts out of range so no listener is called before the first tier change.
        /// </summary>
        private int _listenerIndex = Int32.MaxValue;
                
        public PerformanceFuzzyHandler(int targetFrameRate)
        {
            _targetFrameRate = targetFrameRate;
            _listeners = new Dictionary<PerformanceTier, SortedList<IPerformanceListener, int>>();
            _lastTier = PerformanceTier.ULTRA;
            _currentTier = PerformanceTier.ULTRA;
        }
        
        public void AddListener(IPerformanceListener listener)
        {
            // The comparer is used only when a tier's list is first created.
            IComparer<IPerformanceListener> comparer = new TrackingPriorityComparer();
            foreach (var tier in listener.GetTiers())
            {
                if (!_listeners.ContainsKey(tier))
                {
                    _listeners[tier] = new SortedList<IPerformanceListener, int>(comparer);
                }
                // Adding the same listener twice to one tier throws, because SortedList rejects
                // duplicate keys; the stored value is unused.
                _listeners[tier].Add(listener, 0);
            }
        }

        public void RemoveListener(IPerformanceListener listener)
        {
            foreach (var tier in listener.GetTiers())
            {
                // Expects each tier list to exist, which an earlier AddListener of this same
                // listener guarantees.
                _listeners[tier].Remove(listener);
            }
        }

        public void UpdateOnTrackPerformance(float frameRate)
        {
            UpdateRollingAverage(frameRate);
            
            // Nothing changes until five samples have been collected.
            if (_fpsSamples.Count >= kSampleCount)
            {
                float frameRateAvg = GetRollingAverage();
                PerformanceTier tier = GetTier(frameRateAvg);

                // No listener is called on the sample that changes the tier. With three listeners
                // on the new tier, they are called on the next three samples if the tier holds,
                // and a change partway through restarts the cursor.
                if (tier != _currentTier)
                {
                    _lastTier = _currentTier;
                    _currentTier = tier;
                    _listenerIndex = 0;
                }
                else if (ShouldNotifyListener())
                {
                    // Passes the tier held before the latest change, not the tier of the previous
                    // sample.
                    _listeners[_currentTier].Keys[_listenerIndex].UpdateOnTierChange(_lastTier, _currentTier);
                    ++_listenerIndex;
                }
            }
        }

        public float GetRollingAverage()
        {
            if (_fpsSamples.Count == 0)
            {
                return 0.0f;
            }

            float totalSamples = 0.0f;
            foreach (float sample in _fpsSamples)
            {
                totalSamples += sample;
            }
            return totalSamples / _fpsSamples.Count;
        }
        
        private bool ShouldNotifyListener()
        {
            // False when the tier has no registered listeners or every listener has already been
            // called.
            return _listeners.ContainsKey(_currentTier) && _listenerIndex < _listeners[_currentTier].Count;
        }

        private PerformanceTier GetTier(float frameRate)
        {
            // Threshold is the tier's numeric value times target/60, truncated; with a target of
            // 45, a tier valued 50 gets (int)(50 × 0.75) = 37.
            int currThreshold = GetThreshold(_currentTier);
            // check the upper bounds
            if (frameRate > currThreshold)
            {
                // Scans from the highest value down and takes the first tier whose threshold is
                // below the average.
                for (int i = _tiers.Length - 1; i >= 0; i--)
                {
                    PerformanceTier candidate = _tiers[i];
                    int candidateThreshold = GetThreshold(candidate);
                    
                    if (frameRate > candidateThreshold)
                    {
                        return candidate;
                    }
                }
                // Reached only when no threshold is below the average.
                return PerformanceTier.DEGENERATE;
            }
            // check lower bounds
            else if (frameRate < currThreshold)
            {
                // Scans from the lowest value up and takes the first tier whose threshold is above
                // the average.
                foreach (var candidate in _tiers)
                {
                    int candidateThreshold = GetThreshold(candidate);
                    if (frameRate < candidateThreshold)
                    {
                        return candidate;
                    }
                }
                
                return PerformanceTier.ULTRA;
            }
            // An average exactly equal to the current threshold keeps the tier.
            return _currentTier;
        }

        private void UpdateRollingAverage(float frameRateSample)
        {
            _fpsSamples.Enqueue(frameRateSample);
            // Drops the oldest sample so the window stays at five.
            if (_fpsSamples.Count > kSampleCount)
            {
                _fpsSamples.Dequeue();
            }
        }

        private int GetThreshold(PerformanceTier tier)
        {
            return (int)((int)tier * (_targetFrameRate / kBaseFps));
        }
    }  
}
