/*
 * Base for every load request: a CustomYieldInstruction that keeps a coroutine waiting until
 * IsFinished turns true, plus typed access to the result. The error variant starts out finished,
 * with a message and no asset.
 */
using UnityEngine;
using System;

namespace Belsavel.Core
{
	public abstract class AssetLoadRequest : CustomYieldInstruction, IAsyncRequest
	{
		public override bool keepWaiting { get { return !IsFinished; } }

		/// <summary>
		/// Every implementation here returns null when the result is missing or is not a T.
		/// </summary>
		public abstract T Asset<T>() where T : class;

		public abstract string Error { get; }
		
		public abstract bool IsFinished { get; }

		public abstract float Progress { get; }		
	}

	public class AssetLoadRequestError : AssetLoadRequest
	{
		private string _errorMessage;

		public AssetLoadRequestError(string errorMessage)
		{
			_errorMessage = errorMessage;
		}

		public override T Asset<T> ()
		{
			return null;
		}

		public override string Error {
			get {
				return _errorMessage;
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
