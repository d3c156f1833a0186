/*
 * Stall sample: the stall count plus the average, maximum and standard deviation of stall time,
 * from StallSampleMessage.
 */
using UnityEngine;
using Belsavel.JalneLio;


namespace Belsavel.JalneLio
{
    public class StallClientTrackData : JalneLioTrackData
    {
        public int stalls;
        public float stallsAverageTime;
        public float stallsMaxTime;
        public float stallsTimeStdDeviation;
    }
}
