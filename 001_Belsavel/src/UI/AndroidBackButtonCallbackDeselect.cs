/*
 * Back-key callback that clears the current selection through SelectionManager; Parent is stored
 * but not used.
 */
using UnityEngine;
using Belsavel.InputHandling;

namespace Belsavel.UI
{
	public class AndroidBackButtonCallbackDeselect : IAndroidBackButtonCallback
	{
		public MonoBehaviour Parent { get; set; }

		public void Invoke ()
		{
			Singleton<SelectionManager>.Instance.Deselect ();
		}
	}
}
