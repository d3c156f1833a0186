/*
 * Holds the core loop row type and the tracker that sends each row as seven strings, matched by
 * position to its schema keys. CoreLoopTrackUtils.Initialize finds this tracker through
 * CAT_CORE_LOOP, and LogCore then creates, fills and sends rows through it.
 */
using System;
using System.Collections.Generic;
using Belsavel.JalneLio;

namespace Belsavel.Game {
    /// <summary>
    /// One core loop row: where the player was (channel and view), what was done, and up to four
    /// details of it.
    /// </summary>
    public class CoreLoopTrackData : JalneLioTrackData {
        public string Channel { get; set; }
        public string Action { get; set; }
        public string ViewName { get; set; }
        public string Detail1 { get; set; }
        public string Detail2 { get; set; }
        public string Detail3 { get; set; }
        public string Detail4 { get; set; }
    }

    public class CoreLoopTracker : JalneLioTracker {
        public const string CAT_CORE_LOOP = "com.belsavel.prod.core_loop";

        public override Type TrackDataClass {
            get { return typeof(CoreLoopTrackData); }
        }

        public override bool UseExtendedTrackId {
            get { return true; }
        }

        public override List<string> SchemaKeyArray {
            get {
                // The order here must match the order of the values in
                // ConstructArrayWithTrackData, since keys and values are paired by index.
                return new List<string> { "Channel", "Action", "ViewName", "Detail1", "Detail2", "Detail3", "Detail4" };
            }
        }

        public override List<string> ConstructArrayWithTrackData(JalneLioTrackData trackingData) {
            var data = (CoreLoopTrackData)trackingData;
            // Each null field, including a detail passed as null, is sent as empty text rather
            // than left out, so every row has all seven values.
            return new List<string> {
                data.Channel ?? string.Empty,
                data.Action ?? string.Empty,
                data.ViewName ?? string.Empty,
                data.Detail1 ?? string.Empty,
                data.Detail2 ?? string.Empty,
                data.Detail3 ?? string.Empty,
                data.Detail4 ?? string.Empty
            };
        }
    }
}
