/*
 * Two AssetLoadRequest wrappers for asset-bundle loads. One tracks an in-flight
 * AssetBundleRequest, reporting its progress and completion. The other wraps an object that is
 * already loaded, so it reports finished at full progress. Neither ever reports an error.
 */
using UnityEngine;
using System;

namespace Belsavel.Core
{
	public class AssetBundleAsyncLoadRequest : AssetLoadRequest
	{
		public AssetBundleAsyncLoadRequest(AssetBundleRequest request)
		{
			AssetRequest = request;		
		}
		
		protected AssetBundleRequest AssetRequest { get; set; }
				
		public override string Error {
			get {
				return null;
			}
		}

		public override bool IsFinished {
			get {
				return AssetRequest.isDone;
			}
		}

		public override float Progress {
			get {
				return AssetRequest.progress;
			}
		}

		public override T Asset<T> ()
		{
			// Returns null when the loaded object is not a T.
			return AssetRequest.asset as T;
		}		
	}

	public class AssetBundleLoadRequest : AssetLoadRequest
	{
		public AssetBundleLoadRequest(UnityEngine.Object obj)
		{
			Obj = obj;
		}
		
		protected UnityEngine.Object Obj { get; private set; }
		
		public override string Error {
			get {
				return null;
			}
		}
		
		public override bool IsFinished {
			get {
				return true;
			}
		}
		
		public override float Progress {
			get {
				return 1f;
			}
		}
		
		public override T Asset<T> ()
		{
			return Obj as T;
		}		
	}
}
