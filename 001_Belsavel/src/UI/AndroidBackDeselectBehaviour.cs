/*
 * While this object exists it sits on the back-key stack, and a press clears the current selection
 * through SelectionManager; it registers in Start and leaves in OnDestroy.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public class AndroidBackDeselectBehaviour : MonoBehaviour
	{
		void Start ()
		{
			Singleton<AndroidBackButtonManager>.Instance.AndroidBackButtonPressedStack += OnBackButtonPressed;
		}

		void OnDestroy ()
		{
			if (Singleton<AndroidBackButtonManager>.Instance != null) {
				Singleton<AndroidBackButtonManager>.Instance.AndroidBackButtonPressedStack -= OnBackButtonPressed;
			}
		}

		void OnBackButtonPressed ()
		{
			Singleton<Belsavel.InputHandling.SelectionManager>.Instance.Deselect ();
		}
	}
}
