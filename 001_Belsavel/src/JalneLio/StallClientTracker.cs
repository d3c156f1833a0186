/*
 * Turns StallClientTrackData into four string columns under the stalls category, with keys and
 * values in matching order.
 */
using UnityEngine;
using Belsavel.JalneLio;
using System.Collections.Generic;

namespace Belsavel.JalneLio
{
    public class StallClientTracker : JalneLioTracker
    {
        public static string CAT_STALLS = "com.belsavel.prod.stalls";

        public override System.Type TrackDataClass { get { return typeof(StallClientTrackData); } }
        public override bool UseExtendedTrackId { get { return true; } }

        public override List<string> SchemaKeyArray
        {
            get {
                List<string> keys = new List<string>();
                keys.Add("Stalls");
                keys.Add("StallTimeAverage");
                keys.Add("StallTimeMax");
                keys.Add("StallTimeStdDeviation");
                return keys;
            }
        }
      
        public override List<string> ConstructArrayWithTrackData(JalneLioTrackData trackingData)
        {
            // This is a direct cast, so passing another track data type throws
            // InvalidCastException.
            StallClientTrackData trackData = (StallClientTrackData)trackingData;

            List<string> values = new List<string>();
            values.Add(trackData.stalls.ToString());
            // Floats use current-culture ToString, so the decimal separator depends on the device
            // locale; for example, 0.25 may appear as "0,25".
            values.Add(trackData.stallsAverageTime.ToString());
            values.Add(trackData.stallsMaxTime.ToString());
            values.Add(trackData.stallsTimeStdDeviation.ToString());
            return values;
        }
    }
}
