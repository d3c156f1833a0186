/*
 * Placeholder load request whose real request is attached later through DelayedLoadRequest. Until
 * then it reports unfinished, zero progress, no error and no asset; once attached, each member
 * forwards to it.
 */
using System;

namespace Belsavel.Core
{
	public class DelayedAssetLoadRequest : AssetLoadRequest
	{
		private const string kCancelError = "Error: Canceled before delayed load request started";

		private bool _canceled;
		private string _assetName;
		private Type _assetType;

		public DelayedAssetLoadRequest(string assetName, Type assetType)
		{
			_assetName = assetName;
			_assetType = assetType;
		}

		public string AssetName
		{
			get
			{
				return _assetName;
			}
		}

		public Type AssetType
		{
			get
			{
				return _assetType;
			}
		}

		public AssetLoadRequest DelayedLoadRequest
		{
			get;
			set;
		}
			
		/// <summary>
		/// Cancellation takes precedence over the attached request's error.
		/// </summary>
		public override string Error
		{
			get
			{
				if(_canceled)
				{
					return kCancelError;
				}
				else if(DelayedLoadRequest != null)
				{
					return DelayedLoadRequest.Error;
				}
				return null;
			}
		}

		public override bool IsFinished
		{
			get
			{
				// A canceled request counts as finished even if no inner request was ever
				// attached, so waiters stop.
				return _canceled || (DelayedLoadRequest != null && DelayedLoadRequest.IsFinished);
			}
		}

		public override float Progress
		{
			get
			{
				if(_canceled || DelayedLoadRequest == null)
				{
					return 0.0f;
				}
				return DelayedLoadRequest.Progress;
			}
		}

		public override T Asset<T>()
		{
			if(!_canceled && DelayedLoadRequest != null)
			{
				return DelayedLoadRequest.Asset<T>();
			}
			return null;
		}

		/// <summary>
		/// Only sets a flag; an attached inner request is not stopped, just hidden from Error,
		/// Progress and Asset.
		/// </summary>
		public void CancelRequest()
		{
			_canceled = true;
		}
	}
}
