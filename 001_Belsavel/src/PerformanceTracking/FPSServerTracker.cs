/*
 * Extends the FPS sampler with a histogram. Each sample is counted, and its elapsed seconds added,
 * in the smallest bucket whose upper frame rate is at least the sample's rate. Buckets run in
 * steps from above the minimum up to the maximum, plus a final bucket at 1000. FlushData packages
 * the average, minimum, standard deviation and bucket arrays into an FPSSampleMessage, then resets
 * all statistics; OnSampleTaken reports every sample to listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.PerformanceTracking.ChangeEvents;
using UnityEngine;

namespace Belsavel.PerformanceTracking
{
    public class FPSServerTracker : FPSTracker
    {
        const int kMaxFrameRateSample = 1000;
        
        /// <summary>
        /// With the defaults of 15, 45 and 5, the bucket keys are 20, 25, 30, 35, 40, 45 and 1000;
        /// 15 itself is not a key.
        /// </summary>
        public int minFrameRateSampleBucket = 15;
        public int maxFrameRateSampleBucket = 45;
        public int frameRateSampleBucketStep = 5;

        // Called whenever a new fps sample is taken
        public static event Action<float> OnSampleTaken = (f) => { };

        private SortedDictionary<int, int> _frameRateCounts = new SortedDictionary<int, int>();
        private SortedDictionary<int, float> _frameRateTimes = new SortedDictionary<int, float>();

        void Awake()
        {
            InitFrameSamples();
        }

        public bool HasData()
        {
            return _samplesTaken > 0;
        }

        public override void ResetTracking()
        {
            base.ResetTracking();

            _frameRateCounts = new SortedDictionary<int, int>();
            _frameRateTimes = new SortedDictionary<int, float>();
            InitFrameSamples();
        }

        protected override void TakeSample()
        {
            // Read before base.TakeSample, which moves the last sample time to now and would make
            // this value zero.
            float elapsedSeconds = Time.time - _timeLastSampleTaken;

            base.TakeSample();

            IncrementFrameRateCounts(_frameRate, elapsedSeconds);

            OnSampleTaken(_frameRate);
        }

        private void IncrementFrameRateCounts(float frameRate, float seconds)
        {
            // Keys are enumerated in ascending order, so the first key at or above the rate wins.
            // For example, 27 fps goes to 30, 12 fps to 20 and 60 fps to 1000, while a rate above
            // 1000 lands in no bucket.
            foreach (var bucketFrameRate in _frameRateCounts.Keys)
            {
                if (frameRate > bucketFrameRate)
                    continue;

                _frameRateCounts[bucketFrameRate] += 1;
                _frameRateTimes[bucketFrameRate] += seconds;
                break;
            }
        }

        private void InitFrameSamples()
        {
            // Only fills an empty map, so ResetTracking must replace the dictionaries first for
            // the buckets to be rebuilt with zeroed counts.
            if (_frameRateCounts.Count == 0)
            {
                for (int fps = minFrameRateSampleBucket + frameRateSampleBucketStep; fps <= maxFrameRateSampleBucket; fps += frameRateSampleBucketStep)
                {
                    _frameRateCounts[fps] = 0;
                    _frameRateTimes[fps] = 0;
                }
                _frameRateCounts[kMaxFrameRateSample] = 0;
                _frameRateTimes[kMaxFrameRateSample] = 0;
            }
        }

        public FPSSampleMessage FlushData()
        {
            if (_samplesTaken <= 0)
            {
                return null;
            }

            var data = new FPSSampleMessage();
            data.fpsAvg = _frameRateAverage;
            data.fpsMin = _frameRateMin;
            data.fpsStdDeviation = GetFrameRateStdDeviation();

            if (_frameRateCounts.Count == _frameRateTimes.Count)
            {
                data.fpsBuckets = new int[_frameRateCounts.Count];
                data.fpsBucketCounts = new int[_frameRateCounts.Count];
                data.fpsBucketTimes = new float[_frameRateCounts.Count];

                int i = 0;
                foreach (var fps in _frameRateCounts.Keys)
                {
                    data.fpsBuckets[i] = fps;
                    data.fpsBucketCounts[i] = _frameRateCounts[fps];
                    data.fpsBucketTimes[i] = _frameRateTimes[fps];
                    i++;
                }
            }

            ResetTracking();

            return data;
        }

        private float GetFrameRateStdDeviation()
        {
            if (_samplesTaken == 0)
            {
                return 0;
            }

            return (float) Math.Sqrt(_frameRateVarianceSum / _samplesTaken);
        }
    }
}
