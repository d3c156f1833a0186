/*
 * Shows the "PreAuthorizationSettingDialog", which asks the user to change a device setting and,
 * when DeviceUtils supports it, opens the device settings directly. Present either queues ShowView
 * on ViewPresentationManager or calls it at once, recording which in _usingViewPresenter so that
 * OnViewDismiss knows whether to remove it from the queue. The caller's onDismiss runs when the
 * dialog is dismissed.
 */
using UnityEngine;
using System;
using Belsavel.Core;

namespace Belsavel.UI
{
	public class PreAuthorizationSettingView : MonoBehaviour, IConfigurable<PreAuthorizationSettingViewController>
	{
		PreAuthorizationSettingViewController _controller;

		[SerializeField]
		FontController _automaticallyOpenDeviceSettingsLabel;

		[SerializeField]
		FontController _manuallyOpenDeviceSettingsLabel;

		public void Configure(PreAuthorizationSettingViewController inputController)
		{
			_controller = inputController;
			// Exactly one of the two labels is active: the automatic text when settings can be
			// opened from the app, and the manual text otherwise.
			_automaticallyOpenDeviceSettingsLabel.gameObject.SetActive(_controller.CanOpenDeviceSettingsAutomatically);
			_manuallyOpenDeviceSettingsLabel.gameObject.SetActive(!_controller.CanOpenDeviceSettingsAutomatically);
		}

		public void OnConfirmTapped()
		{
			_controller.OpenDeviceSettings ();
		}
	}

	public class PreAuthorizationSettingViewController : IViewEventSubscriber, IViewDismissSubscriber
	{
		Action _onDismiss = () => { };
		Dialog _dialog;

		bool _usingViewPresenter;

		public PreAuthorizationSettingViewController(Action onDismiss)
		{
			_onDismiss = onDismiss;
		}

		public static void Present(PreAuthorizationSettingViewController controller, ViewPresentation type)
		{
			controller._usingViewPresenter = true;
			ViewPresentationManager.Instance.Push(controller.ShowView, type);
		}

		public static void Present(PreAuthorizationSettingViewController controller)
		{
			controller._usingViewPresenter = false;
			controller.ShowView();
		}

		void ShowView()
		{
			Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();	

			ViewManagerRegistry.MainViewManager.Create<Dialog>("PreAuthorizationSettingDialog", dialog =>
			{		
				_dialog = dialog;
				var view = dialog.gameObject.GetComponent<PreAuthorizationSettingView>();

				view.Configure(this);
				dialog.SubscribeToViewEvents(this);
				dialog.gameObject.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				dialog.gameObject.GetOrAddComponent<SnapshotRemovalBehavior>();
				dialog.Show();
			});
		}

		public bool CanOpenDeviceSettingsAutomatically
		{
			get { return DeviceUtils.Instance.SupportOpenDeviceSettings; }
		}

		public void OpenDeviceSettings()
		{
			// When the device can open its settings the dialog stays up; otherwise the button only
			// hides it.
			if (CanOpenDeviceSettingsAutomatically)
			{
				DeviceUtils.Instance.OpenDeviceSettings();
			}
			else
			{
				_dialog.Hide();
			}
		}

		public void OnViewDismiss(GameObject view)
		{
			if (_usingViewPresenter)
			{
				ViewPresentationManager.Instance.Remove(ShowView);
			}

			// The constructor stores whatever onDismiss it is given, replacing the empty default,
			// hence the null check.
			if (_onDismiss != null) {
				_onDismiss();
			}

			_dialog.UnsubscribeToViewEvents(this);
		}
	}

}
