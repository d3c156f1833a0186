/*
 * Shows a rate-this-game dialog and handles the player's two answers. After SetNoticeMessage
 * stores the notice, Present queues ShowView, which creates the dialog, configures its view with
 * this controller and the notice, and subscribes for dismissal. RateThisGame opens the notice's
 * link if it has one. Decline records a change event and presents a customer service view. Both
 * then hide the dialog, and dismissal unqueues ShowView and clears the notice.
 */
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.UI;
using Belsavel.DisplayNotice.UI;

namespace Belsavel.DisplayNotice
{
	public class RateThisGameNoticeViewController : INoticeViewController, IViewEventSubscriber, IViewDismissSubscriber
	{
		private Dialog _dialog;
		private RateThisGameNoticeMessage _notice;

		public void SetNoticeMessage(INoticeMessage inputMessage)
		{
			_notice = inputMessage as RateThisGameNoticeMessage;
		}

		public void Present(ViewPresentation type)
		{
			Singleton<ViewPresentationManager>.Instance.Push(ShowView, type);
		}

		private void ShowView()
		{
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

			ViewManagerRegistry.MainViewManager.Create<Dialog>("RateThisGameDialog", dialog =>
			{
				_dialog = dialog;

				RateThisGameNoticeView noticeView = _dialog.gameObject.GetComponent<RateThisGameNoticeView>();
				noticeView.Configure(new RateThisGameNoticeViewConfig { 
					controller = this, 
					message = _notice
				});

				_dialog.SubscribeToViewEvents(this);
				_dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				_dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
				_dialog.Show();
			});
		}
		
		public void RateThisGame()
		{
			// Reads the stored notice, so this must run while the dialog is up, before dismissal
			// clears it; an empty url skips the link but still hides the dialog.
			if(!string.IsNullOrEmpty(_notice.url)) {
				UnityEngine.Application.OpenURL(_notice.url);
			}

			_dialog.Hide();
		}
		
		public void Decline()
		{
			RateThisGameDeclinedChangeEventMessage change = new RateThisGameDeclinedChangeEventMessage();
			Singleton<ChangeEventController>.Instance.AddChangeEvent(change);

			CustomerServiceInfoViewController.Present(new CustomerServiceInfoViewController(), ViewPresentation.Immediate);

			_dialog.Hide();
		}

		public void OnViewDismiss(UnityEngine.GameObject view)
		{
			if(Singleton<ViewPresentationManager>.Instance != null) {
				Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
			}
			_notice = null;
			view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);	 
		}
	}
}
