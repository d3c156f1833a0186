/*
 * Turns uptime track data into a row for the JalneLio tracker base class. SchemaKeyArray names
 * three columns, and ConstructArrayWithTrackData fills them in the same order.
 */
using System;
using System.Collections.Generic;
using Belsavel.JalneLio;
using Belsavel.PerformanceTracking;

namespace Belsavel.Game {
    /// <summary>
    /// Sends the uptime spans that UptimeTracker times: the span's key, its data and its length.
    /// </summary>
    public class UptimeJalneLioTracker : JalneLioTracker {
        public const string CAT_UPTIME_DATA = "com.belsavel.prod.uptime";

        public override Type TrackDataClass {
            get { return typeof(UptimeTrackData); }
        }

        public override bool UseExtendedTrackId {
            get { return true; }
        }

        public override List<string> SchemaKeyArray {
            get {
                return new List<string> { "Key", "Data", "UptimeMilliSec" };
            }
        }

        public override List<string> ConstructArrayWithTrackData(JalneLioTrackData trackingData) {
            var data = (UptimeTrackData)trackingData;
            // The order must match SchemaKeyArray. A null Key or Data becomes an empty string, so
            // the row always has three entries. The cast above throws for any data that is not
            // UptimeTrackData.
            return new List<string> {
                data.Key ?? string.Empty,
                data.Data ?? string.Empty,
                data.UptimeMilliSec.ToString()
            };
        }
    }
}
