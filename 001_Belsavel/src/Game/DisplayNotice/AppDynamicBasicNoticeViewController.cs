/*
 * Shows a basic notice as a dialog. SetNoticeMessage stores the message, Present queues ShowView
 * with the view presentation manager, and ShowView loads the prefab named in the message,
 * configures it and shows it. When the dialog is dismissed, OnViewDismiss takes ShowView out of
 * the queue, clears the message and stops listening to the dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;
using Belsavel.DisplayNotice;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;

namespace Belsavel.Game.DisplayNotice
{
	public class AppDynamicBasicNoticeViewController : INoticeViewController, IViewEventSubscriber, IViewDismissSubscriber
	{
		private AppDynamicBasicNoticeMessage _notice;
		private Dialog _dialog;

		public AppDynamicBasicNoticeViewController()
		{
		}
		
		public void SetNoticeMessage(INoticeMessage inputMessage)
		{
			this._notice = inputMessage as AppDynamicBasicNoticeMessage;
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

				var view = _dialog.GetComponent<AppDynamicBasicNoticeView>();
				// The prefab may lack the basic notice view; the dialog is then shown without
				// configuration.
				if (view != null)
				{
					view.Configure(new AppDynamicBasicNoticeViewConfig { message = _notice });
				}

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
