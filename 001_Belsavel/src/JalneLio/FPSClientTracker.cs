/*
 * Turns FPSClientTrackData into six string columns under the frame-rate category, in the key order
 * of SchemaKeyArray. Scalars become single numbers and each bucket array becomes one comma-joined
 * column.
 */
using UnityEngine;
using Belsavel.JalneLio;
using System.Collections.Generic;

namespace Belsavel.JalneLio
{
    public class FPSClientTracker : JalneLioTracker
    {
        public static string CAT_FRAME_RATE = "com.belsavel.prod.frame_rate";

        public override System.Type TrackDataClass { get { return typeof(FPSClientTrackData); } }
        public override bool UseExtendedTrackId { get { return true; } }

        public override List<string> SchemaKeyArray
        {
            get {
                List<string> keys = new List<string>();
                keys.Add("FpsAverage");
                keys.Add("FpsMin");
                keys.Add("FpsStdDeviation");
                keys.Add("FpsBuckets");
                keys.Add("FpsBucketCounts");
                keys.Add("FpsBucketTimes");
                return keys;
            }
        }
      
        public override List<string> ConstructArrayWithTrackData(JalneLioTrackData trackingData)
        {
            // This is a direct cast, so a different track data type throws InvalidCastException.
            FPSClientTrackData trackData = (FPSClientTrackData)trackingData;

            List<string> values = new List<string>();
            // These three floats use the current culture's ToString, so their decimal separator
            // follows the device locale, unlike the bucket times below.
            values.Add(trackData.fpsAvg.ToString());
            values.Add(trackData.fpsMin.ToString());
            values.Add(trackData.fpsStdDeviation.ToString());
            // Each int becomes a string and the list is joined with commas; for example, buckets
            // [15, 30, 60] become "15,30,60".
            values.Add(string.Join(",", new List<int>(trackData.fpsBuckets).ConvertAll(i => i.ToString()).ToArray()));
            values.Add(string.Join(",", new List<int>(trackData.fpsBucketCounts).ConvertAll(i => i.ToString()).ToArray()));
            // Floats use the invariant culture's ToString, so the decimal separator is always
            // a period.
            values.Add(string.Join(",", new List<float>(trackData.fpsBucketTimes).ConvertAll(i => i.ToString(System.Globalization.CultureInfo.InvariantCulture)).ToArray()));
            return values;
        }
    }
}
