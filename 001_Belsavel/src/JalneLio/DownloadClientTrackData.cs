/*
 * Download sample: a byte count plus the names of downloaded and failed files, copied from
 * DownloadSampleMessage.
 */
using UnityEngine;
using Belsavel.JalneLio;


namespace Belsavel.JalneLio
{
    public class DownloadClientTrackData : JalneLioTrackData
    {
        public int bytesDownloaded;
        public string[] filesDownloaded;
        public string[] failedDownloads;

    }
}
