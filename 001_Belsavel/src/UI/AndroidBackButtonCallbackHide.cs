/*
 * Back-key callback that hides the view owning Parent, which must carry a ViewShowHideHelper.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public class AndroidBackButtonCallbackHide : IAndroidBackButtonCallback
	{
		public MonoBehaviour Parent { get; set; }

		public void Invoke ()
		{
			Parent.GetComponent<ViewShowHideHelper> ().DoHideView ();
		}
	}
}
