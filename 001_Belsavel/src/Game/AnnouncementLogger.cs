/*
 * Sends core-loop tracking events for an announcement dialog: one when it begins showing, one when
 * it is dismissed, and one when its action button is tapped, all tagged with this GameObject's
 * name.
 */
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game {
	public class AnnouncementLogger : MonoBehaviour, IViewEventSubscriber, IViewShowBeginSubscriber, IViewDismissSubscriber {
		[SerializeField]
		private UIStringToQuestAction _action;
		[SerializeField]
		private Dialog _dialog;
		
		private void Awake() {
			_dialog.SubscribeToViewEvents(this);
		}

		private void OnDestroy() {
			_dialog.UnsubscribeToViewEvents(this);
		}

		public void OnActionButtonPressed() {
			// The linked action is optional; without it the tap is still logged, with an empty
			// action field.
			var action = _action != null ? _action.StringAction : string.Empty;
			CoreLoopTrackUtils.LogCore("Dialogs", "Tap", "Announcements", gameObject.name, action, string.Empty, string.Empty);
		}
		
		public void OnViewShowBegin(GameObject view) {
			CoreLoopTrackUtils.LogCore("Dialogs", "View", "Announcements", gameObject.name, string.Empty, string.Empty, string.Empty);
		}

		public void OnViewDismiss(GameObject view) {
			CoreLoopTrackUtils.LogCore("Dialogs", "Close", "Announcements", gameObject.name, string.Empty, string.Empty, string.Empty);
		}
	}
}
