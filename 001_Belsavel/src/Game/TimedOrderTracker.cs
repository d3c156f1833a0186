/*
 * Turns one tracked event of the timed order set dialog into a row for the JalneLio tracker.
 * TrackDataClass names the data type, and ConstructArrayWithTrackData writes the four fields in
 * the same order as SchemaKeyArray.
 */
using System;
using System.Collections.Generic;
using Belsavel.JalneLio;

namespace Belsavel.Game {
    /// <summary>
    /// One row of the timed order set dialog: where the player acted, what was done and the
    /// difficulty of the order set.
    /// </summary>
    public class TimedOrderTrackData : JalneLioTrackData {
        public string ChannelName { get; set; }
        public string ViewName { get; set; }
        public string Action { get; set; }
        public int OrderSetDifficulty { get; set; }
    }

    public class TimedOrderTracker : JalneLioTracker {
        public override Type TrackDataClass {
            get { return typeof(TimedOrderTrackData); }
        }

        public override bool UseExtendedTrackId {
            get { return true; }
        }

        /// <summary>
        /// These keys pair with the values built below by position, so both lists must keep the
        /// same order.
        /// </summary>
        public override List<string> SchemaKeyArray {
            get {
                return new List<string> { "ChannelName", "ViewName", "Action", "OrderSetDifficulty" };
            }
        }

        public override List<string> ConstructArrayWithTrackData(JalneLioTrackData trackingData) {
            // Any other JalneLioTrackData type makes this cast throw InvalidCastException.
            var data = (TimedOrderTrackData)trackingData;
            // A null string field becomes an empty string; the difficulty is written as plain
            // digits, so 3 gives "3".
            return new List<string> {
                data.ChannelName ?? string.Empty,
                data.ViewName ?? string.Empty,
                data.Action ?? string.Empty,
                data.OrderSetDifficulty.ToString()
            };
        }
    }
}
