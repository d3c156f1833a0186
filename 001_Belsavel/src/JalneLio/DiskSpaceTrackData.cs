/*
 * Disk usage snapshot: free and total space as strings copied from DeviceUtils disk info, plus
 * Unity Caching's occupied and maximum available space as longs.
 */
using UnityEngine;


namespace Belsavel.JalneLio
{
    public class DiskSpaceTrackData : JalneLioTrackData
    {
        public string FreeSpace
        {
            get;
            set;
        }

        public string TotalSpace
        {
            get;
            set;
        }

        public long DownloadedContentTotalSize
        {
            get;
            set;
        }

        public long TotalSpaceInCache
        {
            get;
            set;
        }
    }
}
