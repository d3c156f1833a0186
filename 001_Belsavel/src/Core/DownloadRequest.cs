/*
 * Typed views over a shared Download that expose its error, asset, progress and completion, plus a
 * variant that reports an immediate failure without any download.
 */
using UnityEngine;

namespace Belsavel.Core
{
	public class DownloadRequest<T> : CustomYieldInstruction, IAsyncRequest where T : class
	{
		private Download _download;

		public DownloadRequest(Download download)
		{
			_download = download;
		}

		public virtual string Error
		{
			get 
			{
				return _download.Error;
			}
		}

		public virtual T DownloadAsset
		{
			get 
			{
				// Goes through Download.GetAsset, so the asset stays null until the download has
				// finished without error.
				return _download.GetAsset<T>();
			}
		}

		public virtual bool IsFinished
		{
			get 
			{ 
				return _download.IsFinished;
			}
		}

		public virtual float Progress
		{
			get 
			{ 
				return _download.Progress;
			}
		}

		public override bool keepWaiting
		{
			get
			{
				return _download.keepWaiting;
			}
		}
	}

	public class DownloadRequestError<T> : DownloadRequest<T> where T : class
	{
		private string _errorMessage;

		/// <summary>
		/// Built with no Download, so every member is overridden and none reads the base field.
		/// </summary>
		public DownloadRequestError(string errorMessage) : base(null)
		{
			_errorMessage = errorMessage;
		}

		public override string Error
		{
			get 
			{
				return _errorMessage;
			}
		}

		public override T DownloadAsset
		{
			get 
			{
				return null;
			}
		}

		public override bool IsFinished
		{
			get 
			{ 
				return true;
			}
		}

		public override float Progress
		{
			get 
			{ 
				return 1.0f;
			}
		}

		public override bool keepWaiting
		{
			get
			{
				return false;
			}
		}
	}
}
