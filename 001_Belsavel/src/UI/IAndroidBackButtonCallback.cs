/*
 * Back button handler with a settable MonoBehaviour parent and an Invoke method.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public interface IAndroidBackButtonCallback
	{
		MonoBehaviour Parent { get; set; }
		void Invoke();
	}
}
