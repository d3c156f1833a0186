/*
 * Turns DownloadClientTrackData into three string columns under the downloads category; each file
 * array is collapsed into one comma-joined column.
 */
using UnityEngine;
using Belsavel.JalneLio;
using System.Collections.Generic;

namespace Belsavel.JalneLio
{
    public class DownloadClientTracker : JalneLioTracker
    {
        public static string CAT_DOWNLOADS = "com.belsavel.prod.downloads";

        public override System.Type TrackDataClass { get { return typeof(DownloadClientTrackData); } }
        public override bool UseExtendedTrackId { get { return true; } }

        public override List<string> SchemaKeyArray
        {
            get {
                List<string> keys = new List<string>();
                keys.Add("Bytes");
                keys.Add("Files");
                keys.Add("Failures");
                return keys;
            }
        }
      
        public override List<string> ConstructArrayWithTrackData(JalneLioTrackData trackingData)
        {
            // This is a direct cast, so any other track data type throws InvalidCastException
            // rather than returning an empty list.
            DownloadClientTrackData trackData = (DownloadClientTrackData)trackingData;

            List<string> values = new List<string>();
            values.Add(trackData.bytesDownloaded.ToString());
            // For example, files ["a", "b"] become "a,b", and an empty array becomes an empty
            // string.
            values.Add(string.Join(",", trackData.filesDownloaded));
            values.Add(string.Join(",", trackData.failedDownloads));
            return values;
        }
    }
}
