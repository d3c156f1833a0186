/*
 * Shows the "coming soon" dialog. Present queues ShowView, which pauses the main canvas and shows
 * a snapshot of it, creates the dialog, configures its view with this controller, adds back-button
 * and snapshot-removal behaviors, and shows the dialog. CloseDialog hides the dialog, and
 * OnViewDismiss removes the queued presentation.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Game;

namespace Belsavel.UI
{
	public class SocialComingSoonViewController : IViewEventSubscriber, IViewDismissSubscriber
	{	
		private SocialComingSoonView _comingSoonView;
		public SocialComingSoonViewController()
		{
		}
		
		public static void Present(SocialComingSoonViewController controller, ViewPresentation type)
		{
			Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
		}

		private void ShowView() {
			// The snapshot is displayed before the dialog exists; the SnapshotRemovalBehavior
			// added below is paired with it.
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
			
			ViewManagerRegistry.MainViewManager.Create<Dialog>("SocialComingSoonDialog",(Dialog dialog) =>
			{
				_comingSoonView = dialog.GetComponent<SocialComingSoonView>();
				_comingSoonView.Configure(this);
				
				dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
				
				dialog.SubscribeToViewEvents(this);
				dialog.Show();
			});
		}

		#region IViewDismissSubscriber implementation

		public void OnViewDismiss(UnityEngine.GameObject view)
		{
			Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
			view.GetComponent<ViewShowHideHelper>().Unsubscribe(this);
		}
		
		#endregion

		public void CloseDialog()
		{
			// Requires ShowView's callback to have stored _comingSoonView.
			_comingSoonView.GetComponent<Dialog>().Hide();
		}
	}	
}
