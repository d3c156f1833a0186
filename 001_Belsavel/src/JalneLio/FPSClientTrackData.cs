/*
 * Frame-rate sample: average, minimum and standard deviation plus three bucket arrays, filled from
 * FPSSampleMessage before sending.
 */
using UnityEngine;
using Belsavel.JalneLio;


namespace Belsavel.JalneLio
{
    public class FPSClientTrackData : JalneLioTrackData
    {
        public float fpsAvg;
        public float fpsMin;
        public float fpsStdDeviation;
        public int[] fpsBuckets;
        public int[] fpsBucketCounts;
        public float[] fpsBucketTimes;
    }
}
