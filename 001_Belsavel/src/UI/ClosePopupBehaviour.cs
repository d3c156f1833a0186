/*
 * Hides the nearest parent Popup when this object's button is clicked. The popup is found once in
 * Awake, and clicks are ignored when there is none.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.UI
{	
	[RequireComponent (typeof(Button))]
	public class ClosePopupBehaviour : MonoBehaviour
	{
		Popup _popUp;

		private void Awake ()
		{
			_popUp = GetComponentInParent<Popup> ();

			Button button = gameObject.GetRequiredComponent<Button> ();
			
			button.onClick.AddListener (OnButtonPressed);
		}

		public void OnButtonPressed ()
		{
			if (_popUp != null) {
				_popUp.Hide ();
			}
		}
	}
}
