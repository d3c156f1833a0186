/*
 * Makes the back key click this button: Start registers with AndroidBackButtonManager, and while
 * this is the latest registrant a press invokes onClick, unless the object is inactive in the
 * hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
	[RequireComponent (typeof(Button))]
	public class AndroidBackButton : MonoBehaviour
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
			if (gameObject.activeInHierarchy) {
				GetComponent<Button> ().onClick.Invoke ();
			}
		}
	}
}
