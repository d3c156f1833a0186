/*
 * Shows the "PreAuthorizationDialog", which asks whether to accept notifications. Accepting asks
 * PushNotificationManager to set the device token, hides the dialog and runs the accept callback;
 * closing hides the dialog and runs the close callback. Present queues ShowView on
 * ViewPresentationManager, PresentWithoutViewPresentation calls it at once, and each has an
 * overload that also sets the two callbacks.
 */
using System;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.UI
{
	public class PreAuthorizationView : MonoBehaviour, IConfigurable<PreAuthorizationViewController>
	{
		PreAuthorizationViewController _controller;

		public void Configure(PreAuthorizationViewController inputController)
		{
			_controller = inputController;
		}

		public void AcceptNotifications()
		{
			_controller.SetDeviceToken();
		}

		public void CloseNotifications()
		{
			_controller.CloseDialog();
		} 
	}

	public class PreAuthorizationViewController : IViewEventSubscriber, IViewDismissSubscriber
	{
		/// <summary>
		/// The empty defaults apply when an overload without callbacks is used; the overloads with
		/// callbacks store exactly what they are given.
		/// </summary>
		Action _onAcceptNotifications = () => { };
		Action _onCloseNotifications = () => { };

		Dialog _dialog;

		bool _usingViewPresenter;

		public static void Present(PreAuthorizationViewController controller, ViewPresentation type)
		{
			controller._usingViewPresenter = true;
			ViewPresentationManager.Instance.Push(controller.ShowView, type);
		}

		public static void Present(PreAuthorizationViewController controller, ViewPresentation type, Action onAccept, Action onClose)
		{
			controller._usingViewPresenter = true;

			controller._onAcceptNotifications = onAccept;
			controller._onCloseNotifications = onClose;

			ViewPresentationManager.Instance.Push(controller.ShowView, type);
		}

		public static void PresentWithoutViewPresentation(PreAuthorizationViewController controller)
		{
			controller._usingViewPresenter = false;
			controller.ShowView();
		}

		public static void PresentWithoutViewPresentation(PreAuthorizationViewController controller, Action onAccept, Action onClose)
		{
			controller._usingViewPresenter = false;

			controller._onAcceptNotifications = onAccept;
			controller._onCloseNotifications = onClose;

			controller.ShowView();
		}

		void ShowView()
		{
			// Only the queued path snapshots the main canvas.
			if (_usingViewPresenter)
			{
				Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();	
			}

			ViewManagerRegistry.MainViewManager.Create<Dialog>("PreAuthorizationDialog", dialog =>
			{		
				_dialog = dialog;
				var view = dialog.gameObject.GetComponent<PreAuthorizationView>();

				view.Configure(this);
				dialog.SubscribeToViewEvents(this);
				dialog.gameObject.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				dialog.gameObject.GetOrAddComponent<SnapshotRemovalBehavior>();
				dialog.Show();
			});
		}
			
		public void SetDeviceToken()
		{
			// The dialog is hidden before the accept callback runs.
			PushNotificationManager.Instance.SetDeviceToken();
			_dialog.Hide();
			_onAcceptNotifications();
		}

		public void CloseDialog()
		{
			_dialog.Hide();
			_onCloseNotifications();
		} 

		public void OnViewDismiss(GameObject view)
		{
			// Only the queued path has a ShowView entry to remove, and the null check covers a
			// missing manager instance.
			if (_usingViewPresenter && ViewPresentationManager.Instance != null) 
			{
				ViewPresentationManager.Instance.Remove(ShowView);
			}

			_dialog.UnsubscribeToViewEvents(this);
		}
	}
}
