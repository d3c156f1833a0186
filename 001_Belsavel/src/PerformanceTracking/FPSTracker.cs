/*
 * Samples the frame rate on a coroutine every timeBetweenSamples seconds while enabled, dividing
 * the frames rendered by the scaled game time elapsed since the previous sample. Each sample
 * updates a running minimum, maximum and mean, plus a sum of squared deviations kept with
 * Welford's method, from which subclasses derive a standard deviation. Enabling starts the
 * coroutine; disabling stops it and resets all statistics.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.PerformanceTracking
{
    public class FPSTracker : MonoBehaviour
    {
        public float timeBetweenSamples = 0.5f; // this is the interval how often the fps is calculated

        protected int _frameLastSampleTaken = 0;
        protected float _timeLastSampleTaken = 0;
        protected int _samplesTaken = 0;
        protected float _frameRateVarianceSum = 0;
        protected float _frameRateMin = Single.MaxValue;
        protected float _frameRateMax = Single.MinValue;
        protected float _frameRateAverage = 0;
        protected float _frameRate = 0;

        public bool IsFPSTrackingEnabled { get; private set; }
        public float SamplesTaken { get { return _samplesTaken; } }
        public float FrameRateVarianceSum { get { return _frameRateVarianceSum; } }
        public float FrameRateMin { get { return _frameRateMin; } }
        public float FrameRateMax { get { return _frameRateMax; } }
        public float FrameRateAverage { get { return _frameRateAverage; } }
        public float CurrentFrameRate { get { return _frameRate; } }

        public void SetEnableFPSTracking(bool enabled)
        {
            if (IsFPSTrackingEnabled != enabled)
            {
                if (enabled)
                    StartTracking();
                else
                    StopTracking();
            }
        }

        public virtual void ResetTracking()
        {
            _samplesTaken = 0;
            _frameRateVarianceSum = 0;
            _frameRateAverage = 0;
            _frameRate = 0;
            _frameRateMin = Int32.MaxValue;
            _frameRateMax = 0;

            // Moving the reference frame and time to now makes the next sample measure only frames
            // rendered after the reset.
            UpdateSampleTakenMetaInfo();
        }

        protected void StopTracking()
        {
            IsFPSTrackingEnabled = false;
            ResetTracking();
            // StopAllCoroutines ends the sampling loop along with any other coroutine on this
            // component.
            StopAllCoroutines();
        }

        protected void StartTracking()
        {
            if (IsFPSTrackingEnabled)
                StopTracking();

            IsFPSTrackingEnabled = true;

            StartCoroutine(TakeSamples());
        }

        protected IEnumerator TakeSamples()
        {
            // Setting the reference point before the first wait makes the first sample cover just
            // that wait.
            UpdateSampleTakenMetaInfo();
            yield return new WaitForSeconds(timeBetweenSamples);

            while (IsFPSTrackingEnabled)
            {
                TakeSample();

                yield return new WaitForSeconds(timeBetweenSamples);
            }
        }

        protected virtual void TakeSample()
        {
            // Delta frames / elapsed seconds
            int deltaFrameCount = Time.frameCount - _frameLastSampleTaken;
            // Time.time is scaled game time, so changing the time scale changes the measured rate.
            float elapsedSeconds = Time.time - _timeLastSampleTaken;

            // Example: 30 frames over 0.5 seconds gives 60 fps.
            float frameRate = deltaFrameCount / elapsedSeconds;

            _frameRate = frameRate;
            _samplesTaken++;

            UpdateFrameRateStats(frameRate);
            UpdateSampleTakenMetaInfo();
        }

        protected void UpdateSampleTakenMetaInfo()
        {
            _timeLastSampleTaken = Time.time;
            _frameLastSampleTaken = Time.frameCount;
        }

        protected void UpdateFrameRateStats(float frameRate)
        {
            if (frameRate < _frameRateMin)
                _frameRateMin = frameRate;
            if (frameRate > _frameRateMax)
                _frameRateMax = frameRate;

            var oldFrameRateMean = _frameRateAverage;

            // Example: samples of 30 and 40 move the mean to 30 and then 35, and the variance sum
            // to 0 and then 0 + (40 - 30) * (40 - 35) = 50. That gives a population deviation of
            // sqrt(50 / 2) = 5.
            _frameRateAverage = _frameRateAverage + ((frameRate - _frameRateAverage) / _samplesTaken);
            _frameRateVarianceSum = _frameRateVarianceSum + (frameRate - oldFrameRateMean) * (frameRate - _frameRateAverage);
        }
    }
}
