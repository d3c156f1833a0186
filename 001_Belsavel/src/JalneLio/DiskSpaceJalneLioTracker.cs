/*
 * Turns a DiskSpaceTrackData into string columns under the disk-space category. SchemaKeyArray and
 * ConstructArrayWithTrackData must list the four fields in the same order, because position is the
 * only link between a value and its key.
 */
using System.Collections.Generic;
using System;

namespace Belsavel.JalneLio
{
    public class DiskSpaceJalneLioTracker : JalneLioTracker
    {
        /// <summary>
        /// Category that PerformanceTracker requests when ShouldTrackDiskSpace reports that the
        /// interval has passed.
        /// </summary>
        public static string CAT_DISK_SPACE_DATA = "com.belsavel.prod.diskspace";

        public override Type TrackDataClass
        {
            get
            {
                return typeof(DiskSpaceTrackData);
            }
        }

        public override List<string> SchemaKeyArray
        {
            get
            {
                // Builds a fresh list on each read.
                List<string> keys = new List<string>();
                keys.Add("FreeSpace");
                keys.Add("TotalSpace");
                keys.Add("DownloadedContentTotalSize");
                keys.Add("TotalSpaceInCache");
                return keys;
            }
        }

        public override bool UseExtendedTrackId
        {
            get
            {
                return true;
            }
        }

        public override List<string> ConstructArrayWithTrackData(JalneLioTrackData trackingData)
        {
            DiskSpaceTrackData trackData = trackingData as DiskSpaceTrackData;
            // A null argument, or a different track data type, gives an empty list.
            if (trackData == null)
            {
                return new List<string>();
            }

            // The two space fields are already strings from the device's disk info and pass
            // through as they are. They may be null when that info lacked the key. The cache sizes
            // are longs converted with ToString.
            List<string> valueArray = new List<string>
                                      {
                                          trackData.FreeSpace,
                                          trackData.TotalSpace,
                                          trackData.DownloadedContentTotalSize.ToString(),
                                          trackData.TotalSpaceInCache.ToString()
                                      };

            return valueArray;
        }

    }
}
