/*
 * Turns a DialogJalneLioTrackData into a list of strings under the dialog category. SchemaKeyArray
 * names the columns and ConstructArrayWithTrackData produces the values in the same order. The two
 * lists must stay in step whenever a field is added or moved.
 */
using System;
using System.Collections.Generic;

namespace Belsavel.JalneLio
{
    /// <summary>
    /// Maps DialogJalneLioTrackData to the dialog category as four columns.
    /// </summary>
    public class DialogJalneLioTracker : JalneLioTracker {
        /// <summary>
        /// Category key that PerformanceTracker passes to GetTrackDataWithCategory when it sends
        /// dialog show times.
        /// </summary>
        public static string CAT_DIALOG_DATA = "com.belsavel.prod.dialog_data";

        public override Type TrackDataClass {
            get { return typeof(DialogJalneLioTrackData); }
        }

        public override bool UseExtendedTrackId {
            get { return true; }
        }

        /// <summary>
        /// Builds a new list on every read, so a caller can change the returned list without
        /// affecting later reads.
        /// </summary>
        public override List<string> SchemaKeyArray
        {
            get {
                List<string> keys = new List<string>();
                keys.Add("Name");
                keys.Add("ShownCount");
                keys.Add("AvgLoadTime");
                keys.Add("MaxLoadTime");
                return keys;
            }
        }

        public override List<string> ConstructArrayWithTrackData(JalneLioTrackData trackingData)
        {
            DialogJalneLioTrackData trackData = trackingData as DialogJalneLioTrackData;

            // A null argument, or track data of another type, yields an empty list instead of
            // throwing.
            if (trackData == null)
            {
                return new List<string>();
            }

            // Numbers go through ToString, so ShownCount 3 and MaxLoadTime 1200 become "3" and
            // "1200". Name is passed through unchanged, null included.
            List<string> valueArray = new List<string>
                                      {
                                          trackData.Name,
                                          trackData.ShownCount.ToString(),
                                          trackData.AvgLoadTime.ToString(),
                                          trackData.MaxLoadTime.ToString()
                                      };

            return valueArray;
        }
    }
}
