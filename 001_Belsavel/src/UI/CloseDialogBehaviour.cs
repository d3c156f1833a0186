/*
 * Hides the nearest parent Dialog when the button is clicked. Either reference may be set in the
 * Inspector, otherwise Awake finds it. Clicks do nothing without a dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.UI
{	
	[RequireComponent (typeof(Button))]
	public class CloseDialogBehaviour : MonoBehaviour
	{
		[SerializeField] Dialog _dialog;
		[SerializeField] Button _button;

		private void Awake ()
		{
			if (_dialog == null) {
				_dialog = GetComponentInParent<Dialog> ();
			}
			if (_button == null) {
				_button = gameObject.GetRequiredComponent<Button> ();
			}

			_button.onClick.AddListener (OnButtonPressed);
		}

		public void OnButtonPressed ()
		{
			if (_dialog != null) {
				_dialog.Hide ();
			}
		}
	}
}
