/*
 * Shows one processing dialog at a time: _instance holds the controller currently presented, and
 * Present ignores new controllers until that slot is cleared. The static Dismiss acts on that
 * instance, hiding the dialog if it has loaded or setting _doNotShow if it is still loading, so
 * the creation callback hides it at once. OnViewDismiss and OnDoNotShow both remove the queued
 * ShowView and clear _instance, freeing the slot.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
	public class ProcessingViewController : IViewEventSubscriber, IViewDismissSubscriber
	{
		private static ProcessingViewController _instance;

		private Dialog _dialog;
		private string _dialogName;
		private bool _doNotShow;

		public ProcessingViewController(string dialogName = "ProcessingViewDialog") 
		{
			_dialogName = dialogName;
			_doNotShow = false;
		}

		public static void Present(ProcessingViewController controller, ViewPresentation type)
		{	
			if (_instance == null)
			{				
				_instance = controller;
				ViewPresentationManager.Instance.Push(_instance.ShowView, type);
			}
		}

		void ShowView()
		{
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();	

			ViewManagerRegistry.MainViewManager.Create<Dialog>(_dialogName,
				dialog =>
				{
					_dialog = dialog;
					if (!_doNotShow) 
					{
						_dialog.SubscribeToViewEvents(this);
						_dialog.gameObject.GetOrAddComponent<AndroidBackNoOpBehavior>();
						_dialog.gameObject.GetOrAddComponent<SnapshotRemovalBehavior>();
						_dialog.Show();
					} 
					else 
					{
						// On this path the dialog never gets a SnapshotRemovalBehavior, so the
						// snapshot taken in ShowView is removed here before hiding.
						SnapshotRemovalBehavior.ProcessSnapshotRemovals(ViewManagerRegistry.MainViewManager);
						dialog.Hide();
						OnDoNotShow();
					}
				});
		}

		public static void Dismiss()
		{
			if (_instance != null)
			{
				if (_instance._dialog != null)
				{
					_instance._dialog.Hide();
				}
				else
				{
					_instance._doNotShow = true;
				}
			}
		}

		public void OnViewDismiss(GameObject view)
		{
			if (ViewPresentationManager.Instance != null) 
			{
				ViewPresentationManager.Instance.Remove(ShowView);
			}

			_dialog.UnsubscribeToViewEvents(this);
			_dialog = null;
			_instance = null;
		}

		private void OnDoNotShow()
		{
			if (ViewPresentationManager.Instance != null) 
			{
				ViewPresentationManager.Instance.Remove(ShowView);
			}
			_instance = null;
		}
	}
}
