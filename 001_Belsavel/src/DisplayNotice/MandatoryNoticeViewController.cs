/*
 * Shows a mandatory notice in a dialog and runs the notice's action when the player acts on it.
 * SetNoticeMessage stores the notice, Present queues ShowView with the presentation manager, and
 * ShowView builds and configures the dialog. PerformNoticeAction then opens a link, reloads the
 * login scene, or hands the action to the quest action manager. Dismissal unqueues ShowView and
 * clears the notice.
 */
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.UI;
using Belsavel.QuestActions;
using Belsavel.DisplayNotice.UI;

namespace Belsavel.DisplayNotice
{
	public class MandatoryNoticeViewController : INoticeViewController, IViewEventSubscriber, IViewDismissSubscriber
	{
		private MandatoryNoticeMessage _notice;
		private Dialog _dialog;
		private string loginScene = "LoginScene";

		public void SetNoticeMessage(INoticeMessage inputMessage)
		{
			// A message of another type leaves the notice null, so PerformNoticeAction only hides
			// the dialog.
			_notice = inputMessage as MandatoryNoticeMessage;
		}

		public void Present(ViewPresentation type)
		{
			Singleton<ViewPresentationManager>.Instance.Push(ShowView, type);
		}

		private void ShowView()
		{
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

			ViewManagerRegistry.MainViewManager.Create<Dialog>("MandatoryNoticeDialog", dialog =>
			{
				_dialog = dialog;

				MandatoryNoticeView noticeView = _dialog.GetComponent<MandatoryNoticeView>();
				noticeView.Configure(new MandatoryNoticeViewConfig { 
					controller = this,
					message = _notice
				});

				_dialog.SubscribeToViewEvents(this);
				_dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				_dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
				_dialog.Show();
			});
		}

		public void OnViewDismiss(UnityEngine.GameObject view)
		{
			if(Singleton<ViewPresentationManager>.Instance != null) {
				Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
			}
			_notice = null;
			view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);	 
		}
		
		public void PerformNoticeAction()
		{	
			string action = null;
			if(_notice != null && _notice.displayNotice != null) {
				action = _notice.displayNotice.action;
			}
			if(!string.IsNullOrEmpty(action)) {
				if(action.Contains("goToUrl:")) {
					// Drops the first eight characters, the length of goToUrl:, so goToUrl:abc
					// opens abc; the dialog stays open on this path.
					UnityEngine.Application.OpenURL( action.Substring(8) );
				} else if(action.Equals("tryToReconnect")) {
					// No Hide call here; the scene is torn down and the login scene loaded
					// instead.
					GameObjectExtensions.DestroyAllObjectsInScene();
					SceneManagerUtils.LoadScene(loginScene);
				} else {
					Singleton<QuestActionManager>.Instance.PerformAction(action);
					DismissDialog();
				}
			} else {
				DismissDialog();
			}
		}

		private void DismissDialog()
		{
			if ( _dialog != null ) {
				_dialog.Hide();
			}
		}
	}
}
