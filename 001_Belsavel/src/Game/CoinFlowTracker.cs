/*
 * Holds the coin flow row type and the tracker that turns each row into seven strings, in the same
 * order as its schema keys. CoinFlowTrackUtils fetches a row under CAT_COIN_FLOWS, fills it and
 * sends it; the tracker then reads the row back through ConstructArrayWithTrackData.
 */
using System;
using System.Collections.Generic;
using Belsavel.JalneLio;

namespace Belsavel.Game {
    /// <summary>
    /// One coin flow row: coins gained or spent, from which source, for which items.
    /// </summary>
    public class CoinFlowTrackData : JalneLioTrackData {
        public bool Gained { get; set; }
        public string Source { get; set; }
        public List<int> ItemIds { get; set; }
        public List<int> TargetItemIds { get; set; }
        public string Category { get; set; }
        public int Quantity { get; set; }
        public int Coins { get; set; }
    }

    public class CoinFlowTracker : JalneLioTracker {
        public const string CAT_COIN_FLOWS = "com.belsavel.prod.coin_flows";

        public override Type TrackDataClass {
            get { return typeof(CoinFlowTrackData); }
        }

        public override bool UseExtendedTrackId {
            get { return true; }
        }

        public override List<string> SchemaKeyArray {
            get {
                // Each value in the constructed list is matched to these keys by position, so a
                // new key needs its value at the same index.
                return new List<string> { "Flow", "Source", "ItemIds", "TargetItemIds", "Category", "Quantity", "Coins" };
            }
        }

        /// <summary>
        /// Item id lists are sent as semicolon-separated text.
        /// </summary>
        public override List<string> ConstructArrayWithTrackData(JalneLioTrackData trackingData) {
            // The cast throws if the tracker is handed a row of another type.
            var data = (CoinFlowTrackData)trackingData;
            // Gained becomes "Source", otherwise "Sink"; null strings and lists become empty text,
            // so ItemIds [3, 7] is sent as "3;7" and null as "".
            return new List<string> {
                data.Gained ? "Source" : "Sink",
                data.Source ?? string.Empty,
                data.ItemIds != null ? string.Join(";", data.ItemIds) : string.Empty,
                data.TargetItemIds != null ? string.Join(";", data.TargetItemIds) : string.Empty,
                data.Category ?? string.Empty,
                data.Quantity.ToString(),
                data.Coins.ToString()
            };
        }
    }
}
