/*
 * Wraps one WWW request as a yield instruction that finishes when the request is done or canceled.
 * The WWW is created only by StartRequest, so before that call Progress, IsFinished and GetAsset
 * report a pending state. Dispose releases the WWW and marks the object disposed. Subclasses
 * change how the WWW is built through CreateRequest.
 */
using UnityEngine;

namespace Belsavel.Core
{
	public class Download : CustomYieldInstruction, System.IDisposable
	{
		private const string kCanceledError = "This request was canceled";
		private const string kDisposedError = "This request has been disposed, and should not be accessed.";

		/// <summary>
		/// Started and canceled are separate bits of _requestStateMask, so both can be set at once.
		/// </summary>
		private const int kCanceledBit = 1;
		private const int kStartedBit = 1 << 1;

		private bool _disposed;

		private int _requestStateMask;

		private string _url;

		private WWW _request;

		public Download(string url)
		{
			_url = url;
			_disposed = false;
		}

		public string Url
		{
			get { return _url; }
		}

		public WWW Request 
		{ 
			get { return _request; }
		}

		public virtual int BytesDownloaded
		{
			get
			{
				if(Request == null)
				{
					return 0;
				}

				// WWW.bytesDownloaded doesn't actually count error responses (at least on Android), so if there's a 404 here, 0 bytes have been downloaded
				if(Error != null)
				{
					return 0;
				}

				return Request.bytesDownloaded;
			}
		}

		public float Progress
		{
			get
			{
				if(Request != null)
				{
					return Request.progress;
				}

				// If the request hasn't been initialized yet, them pending status can be perfectly described by two states
				// We're canceled and will never start, in which case we're done, or we're not canceled, in which case we
				// haven't been created yet
				if(IsCanceled)
				{
					return 1;
				}
				else
				{
					return 0;
				}
			}
		}

		public bool IsFinished
		{
			get
			{
				// Asynchronous downloads may get cancelled before ever being created.  Treat a canceled request as finished.
				return IsCanceled || (Request != null && Request.isDone);
			}
		}

		public bool IsStarted
		{
			get
			{
				return ((_requestStateMask & kStartedBit) != 0);
			}
		}

		public bool IsCanceled
		{
			get
			{
				return ((_requestStateMask & kCanceledBit) != 0);
			}
		}

		/// <summary>
		/// Checks run in order: canceled, then the WWW error prefixed with its URL, then disposed.
		/// A canceled download therefore never reports its WWW error.
		/// </summary>
		public string Error
		{
			get
			{
				if (IsCanceled)
				{
					return kCanceledError;
				}

				// If the download was already populated, return its error so errors can propagate
				if(Request != null && Request.error != null)
				{
					return string.Format("{0}\n{1}", Request.url, Request.error);
				}
	 
				// Client may want to know that the request is invalid, indicate this is the case
				if(_disposed)
				{
					return kDisposedError;
				}

				return null;
			}
		}

		/// <summary>
		/// On a disposed download no WWW is created and the started bit stays clear.
		/// </summary>
		public void StartRequest()
		{
			if(!_disposed)
			{
				_request = CreateRequest(Url);
				_requestStateMask |= kStartedBit;
			}
			else
			{
				Debug.LogWarningFormat("Trying to start a disposed download request: {0}", Url);
			}
		}

		/// <summary>
		/// Disposes first, then sets the canceled bit, so IsFinished becomes true and Error reports
		/// the canceled message even though no WWW remains.
		/// </summary>
		public void CancelRequest()
		{
			Dispose();
			_requestStateMask |= kCanceledBit;
		}

		protected virtual WWW CreateRequest(string url)
		{
			return new WWW(url);
		}

		/// <summary>
		/// Returns null unless the download finished without error or cancellation. Handled types
		/// are AssetBundle, byte[], non-readable Texture2D and AudioClip; any other T gives null.
		/// </summary>
		public T GetAsset<T>() where T : class
		{
			if (!IsFinished || IsCanceled || Error != null)
			{
				return null;
			}
			
			System.Type type = typeof(T);
			if (type.Equals(typeof(AssetBundle)))
			{
				return Request.assetBundle as T;
			}
			else if (type.Equals(typeof(byte[])))
			{
				return Request.bytes as T;
			}
			else if (type.Equals(typeof(Texture2D)))
			{
				return Request.textureNonReadable as T;
			}
			else if (type.Equals(typeof(AudioClip)))
			{
				return Request.audioClip as AudioClip as T;
			}

			return null;
		}

		public override bool keepWaiting
		{
			get
			{
				return !IsFinished;
			}
		}

		/// <summary>
		/// Afterwards Request is null, so GetAsset returns null and Error falls back to the
		/// disposed message unless the download was canceled.
		/// </summary>
		public void Dispose()
		{
			if(Request != null)
			{
				Request.Dispose();
				_request = null;
			}
			_disposed = true;
		}
	}
}
