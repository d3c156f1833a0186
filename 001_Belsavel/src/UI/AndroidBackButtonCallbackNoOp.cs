/*
 * Back-key callback that does nothing, so the press is swallowed.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public class AndroidBackButtonCallbackNoOp : IAndroidBackButtonCallback
	{
		public MonoBehaviour Parent { get; set; }

		public void Invoke ()
		{
		}
	}
}
