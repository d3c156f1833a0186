/*
 * Queues downloads, deduplicated by URL, and runs at most a fixed number at once as coroutines
 * hosted on DownloadManager.Instance. Each finished coroutine removes its download from the active
 * set and the URL map, then pulls the next pending one, so once StartNextDownload is first called
 * the queue drains itself. Cleanup disposes the active downloads and drops all collections.
 */
using Belsavel.PerformanceTracking;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core.AssetManagement
{
	public class DownloadsContainer 
	{
		private int _maxActiveDownloads;

		private Queue<Download> _pendingDownloads = new Queue<Download>();
		private HashSet<Download> _activeDownloads = new HashSet<Download>();
		private Dictionary<string, Download> _downloads = new Dictionary<string, Download>();

		public DownloadsContainer(int maxActiveDownloads) 
		{
			_maxActiveDownloads = maxActiveDownloads;
		}

		/// <summary>
		/// A URL that is already queued or in flight returns a new request wrapping the existing
		/// Download, so both callers share one transfer. The entry leaves the map on completion, so
		/// a later request for that URL starts afresh.
		/// </summary>
		public DownloadRequest<T> QueueDownload<T>(Download download) where T : class
		{
			if(_downloads.ContainsKey(download.Url))
			{
				return new DownloadRequest<T>(_downloads[download.Url]);
			}

			_downloads[download.Url] = download;
			_pendingDownloads.Enqueue(download);
			return new DownloadRequest<T>(download);
		}

		public bool StartNextDownload()
		{
			bool downloadStarted = false;

			// The count check relies on ProcessDownload adding each download to _activeDownloads
			// as its first step.
			while(_activeDownloads.Count < _maxActiveDownloads && _pendingDownloads.Count > 0)
			{
				Download downloadToStart = _pendingDownloads.Dequeue();
				CoroutineHelper.StartCoroutineWithBehaviour(ProcessDownload(downloadToStart), DownloadManager.Instance);
				downloadStarted = true;
			}

			return downloadStarted;
		}

		public void Cleanup()
		{
			foreach(var download in _activeDownloads)
			{
				download.Dispose();
			}

			_pendingDownloads = null;
			_activeDownloads = null;
			_downloads = null;
		}

		private IEnumerator ProcessDownload(Download download)
		{
			_activeDownloads.Add(download);

			var isTracking = PerformanceTracker.PerfTracker.DownloadServerTracker.ShouldTrackDownload(download);
			while(!Caching.ready)
			{
				yield return null;
			}

			download.StartRequest();

			while(download.MoveNext())
			{
				yield return null;
			}

			// A failed download is only logged; it still frees its slot and is removed below like
			// any other.
			if (download.Error != null)
			{
				Debug.LogWarningFormat("Download {0} failed:\n{1}", download.Url, download.Error);
				CrashReporterController.Instance.LeaveBreadcrumb(string.Format("Download error for {0}: {1}", download.Url, download.Error));
			}

			if(isTracking)
			{
				PerformanceTracker.PerfTracker.DownloadServerTracker.ProcessCompletedDownload(download);
			}

			_activeDownloads.Remove(download);
			_downloads.Remove(download.Url);
			StartNextDownload();

			yield return 0; // yield one cycle before calling Dispose()

			download.Dispose();
		}
	}
}
