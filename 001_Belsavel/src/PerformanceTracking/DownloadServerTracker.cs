/*
 * Collects download statistics while tracking is enabled: total bytes, plus the file names of
 * successful and failed downloads. ProcessCompletedDownload records each finished download, and
 * FlushData packages the counters into a DownloadSampleMessage and resets them. Turning tracking
 * off, or restarting it, also resets them.
 */
using System.IO;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.PerformanceTracking.ChangeEvents;
using UnityEngine;

namespace Belsavel.PerformanceTracking
{
    public class DownloadServerTracker : MonoBehaviour
    {
        public static int kMaxSamples = 1000;

        public bool IsTrackingEnabled { get; private set; }
        private int bytesDownloaded = 0;
        private List<string> filesDownloaded = new List<string>();
        private List<string> failedDownloads = new List<string>();

        void Awake()
        {
            ResetTracking();
        }

        public bool HasData()
        {
            return filesDownloaded.Count > 0 || failedDownloads.Count > 0;
        }

        /// <summary>
        /// Returns true only for asset bundle downloads that the DownloadManager does not yet
        /// report as downloaded for that file name and hash.
        /// </summary>
        public bool ShouldTrackDownload(Download download)
        {
            var assetDownload = download as AssetBundleDownload;
            if (assetDownload != null && !DownloadManager.Instance.IsAssetBundleDownloaded(
                                             Path.GetFileName(assetDownload.Url), assetDownload.Hash))
            {
                return true;
            }

            return false;
        }

        public void ProcessCompletedDownload(Download download)
        {
            // Recording stops once either list holds kMaxSamples names and resumes only after a
            // flush or reset empties them. With the default of 1000, the 1001st success is
            // dropped.
            if (!IsTrackingEnabled || filesDownloaded.Count >= kMaxSamples || failedDownloads.Count >= kMaxSamples)
            {
                return;
            }

            // A non-null Error counts as a failure and adds no bytes. Only the file-name part of
            // the URL is stored.
            if (download.Error != null)
            {
                failedDownloads.Add(Path.GetFileName(download.Url));
            }
            else
            {
                bytesDownloaded += download.BytesDownloaded;
                filesDownloaded.Add(Path.GetFileName(download.Url));
            }
        }

        protected void StopTracking()
        {
            IsTrackingEnabled = false;
            ResetTracking();
        }

        protected void StartTracking()
        {
            // Restarting while already enabled first stops tracking, which resets the collected
            // data.
            if (IsTrackingEnabled)
                StopTracking();

            IsTrackingEnabled = true;
        }

        public void SetEnableTracking(bool enabled)
        {
            if (IsTrackingEnabled != enabled)
            {
                if (enabled)
                    StartTracking();
                else
                    StopTracking();
            }
        }

        public void ResetTracking()
        {
            bytesDownloaded = 0;
            filesDownloaded.Clear();
            failedDownloads.Clear();
        }

        public DownloadSampleMessage FlushData()
        {
            if (!HasData())
                return null;

            var data = new DownloadSampleMessage();
            data.bytesDownloaded = bytesDownloaded;

            // The lists are copied because ResetTracking below clears the tracker's own lists.
            data.filesDownloaded = new List<string>();
            data.filesDownloaded.AddRange(filesDownloaded);

            data.failedDownloads = new List<string>();
            data.failedDownloads.AddRange(failedDownloads);

            ResetTracking();

            return data;
        }
    }
}
