/*
 * Shows a world event notice as a dialog. SetNoticeMessage stores the message, Present queues
 * ShowView with the view presentation manager, and ShowView loads the prefab named in the message,
 * sets its countdown and shows it. When the dialog is dismissed, OnViewDismiss takes ShowView out
 * of the queue, clears the message and stops listening to the dialog.
 */
using Belsavel.UI;
using UnityEngine;
using System.Collections.Generic;
using Belsavel.DisplayNotice;
using static Belsavel.UI.Snapshotter;
using Belsavel.Core;

namespace Belsavel.Game.DisplayNotice
{
	public class AppDynamicWorldEventNoticeViewController : INoticeViewController, IViewEventSubscriber, IViewDismissSubscriber
	{
		private AppDynamicWorldEventNoticeMessage _notice;
		private Dialog _dialog;
		
		public AppDynamicWorldEventNoticeViewController()
		{
		}
		
		
		public void SetNoticeMessage(INoticeMessage inputMessage)
		{
			this._notice = inputMessage as AppDynamicWorldEventNoticeMessage;
		}

		public void OnViewDismiss(GameObject view) 
		{
			Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
			this._notice = null;
			view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
		}
		
		public void Present(ViewPresentation type)
		{
			Singleton<ViewPresentationManager>.Instance.Push(ShowView, type);
		}
	
		private void ShowView()
		{
			// A message with no prefab name shows nothing, and the canvas snapshot pause below is
			// skipped as well.
			if (string.IsNullOrEmpty(this._notice.prefabName))
			{
				return;
			}

			MainCanvasSnapshotter.PauseAndDisplay();

			ViewManagerRegistry.MainViewManager.Create<Dialog>(this._notice.prefabName, delegate(Dialog dialog) 
			{
				_dialog = dialog;

				var view = _dialog.GetComponent<AppDynamicWorldEventNoticeView>();
				// The view reads the message's end time to start its countdown.
				view.Configure(new AppDynamicWorldEventNoticeViewConfig { message = _notice });

				_dialog.SubscribeToViewEvents(this);
				_dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				_dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

				_dialog.Show();
			});
		}

		private void DismissDialog()
		{
			if (_dialog != null)
			{
				_dialog.Hide();
				_dialog = null;
			}
		}
	}
}
