/*
 * Completed request around an object already returned by Resources.Load; it is always finished at
 * full progress with no error.
 */
using UnityEngine;
using System;

namespace Belsavel.Core
{
	public class ResourcesLoadRequest : AssetLoadRequest
	{
		public ResourcesLoadRequest(UnityEngine.Object obj)
		{
			this.obj = obj;
		}
		
		protected UnityEngine.Object obj;
		
		/// <summary>
		/// Null when the object was not found or is not a T.
		/// </summary>
		public override T Asset<T> ()
		{
			return obj as T;
		}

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
	}
}
