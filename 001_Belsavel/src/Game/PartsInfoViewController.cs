/*
 * Presents the parts info dialog through the view presentation queue and undoes its state on
 * dismiss. ShowView pauses the main canvas snapshot, creates the dialog, hides the HUD, configures
 * the view and shows it. OnViewDismiss removes the hidden HUD state, takes ShowView off the queue
 * and unsubscribes.
 */
using System.Collections.Generic;
using Belsavel.Market;
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class PartsInfoViewController : IViewEventSubscriber, IViewDismissSubscriber
	{
		private PartsInfoView _levelUpView;

		public static void Present(PartsInfoViewController controller, ViewPresentation type = ViewPresentation.Immediate)
		{
			Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
		}

		private void ShowView()
		{
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
			ViewManagerRegistry.MainViewManager.Create<Dialog>("PartsInfoDialog", (dialog) =>
			{
				// This Hidden state is removed again in OnViewDismiss, so each show needs a
				// matching dismiss to restore the HUD.
				Singleton<HUDStack>.Instance.Push(HUDStack.State.Hidden);
				_levelUpView = dialog.GetComponent<PartsInfoView>();
				_levelUpView.Configure(this);
				dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
				dialog.SubscribeToViewEvents(this);
				dialog.Show();
			});
		}

		public void OnViewDismiss(GameObject view)
		{
			Singleton<HUDStack>.Instance.Remove(HUDStack.State.Hidden);
			Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
			view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
		}

		public Dictionary<string, string> GetPartImageViews()
		{
			var imageViews = new Dictionary<string, string>();

			return imageViews;
		}

		public void CloseDialog()
		{
			// Only valid after the creation callback has stored the view.
			_levelUpView.GetComponent<Dialog>().Hide();
		}
	}
}
