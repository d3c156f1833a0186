/*
 * Wraps a Resources.LoadAsync request, passing its completion, progress and result through.
 */
using UnityEngine;
using System;

namespace Belsavel.Core
{
	public class ResourcesAsyncLoadRequest : AssetLoadRequest
	{
		protected ResourceRequest _request;

		public ResourcesAsyncLoadRequest(ResourceRequest request)
		{
			_request = request;
		}
		/// <summary>
		/// Always empty, which callers checking string.IsNullOrEmpty treat as no error.
		/// </summary>
		public override string Error
		{
			get
			{
				return string.Empty;
			}
		}

		public override bool IsFinished
		{
			get
			{
				return _request.isDone;
			}
		}

		public override float Progress
		{
			get
			{
				return _request.progress;
			}
		}

		public override T Asset<T>()
		{
			return _request.asset as T;
		}
	}
}
