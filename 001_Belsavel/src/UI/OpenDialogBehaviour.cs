/*
 * On click, calls PauseAndDisplay on the main canvas snapshotter and creates the dialog named by
 * dialogName, adding back-key hiding and snapshot removal before showing it; an empty name does
 * nothing.
 */
using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;

namespace Belsavel.UI
{
	[RequireComponent (typeof(Button))]
	public class OpenDialogBehaviour : MonoBehaviour
	{
		public string dialogName;

		private void Awake ()
		{
			var button = gameObject.GetRequiredComponent<Button> ();
			button.onClick.AddListener (OnButtonPressed);
		}

		public void OnButtonPressed ()
		{
			if (string.IsNullOrEmpty (dialogName)) {
				return;
			}

			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay ();

			ViewManagerRegistry.MainViewManager.Create<Dialog> (dialogName, dialog => {
				// GetOrAdd avoids stacking duplicate components on a dialog that already has them.
				dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior> ();
				dialog.GetOrAddComponent<SnapshotRemovalBehavior> ();

				dialog.Show ();
			});
		}
	}
}
