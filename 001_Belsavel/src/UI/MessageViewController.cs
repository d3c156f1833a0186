/*
 * Provides a general message dialog. MessageViewController holds the texts, button callbacks and
 * options, and MessageView copies them into the prefab and forwards button presses back. Present
 * wraps ShowView in a PresentViewRequest and pushes it; ShowView optionally snapshots the main
 * canvas and creates the dialog named by _prefabName, and the creation callback configures and
 * shows it. Loading is true from ShowView until the dialog arrives, which lets Present ignore
 * repeated calls and lets Dismiss cancel a pending load. OnViewDismiss clears the view, removes
 * the request and runs the post-dismiss callback.
 */
using System;
using UnityEngine;
using Belsavel.Core;
using UnityEngine.UI;

namespace Belsavel.UI
{
	public class MessageView : MonoBehaviour, IConfigurable<MessageViewController>
	{
		MessageViewController _controller;

		[SerializeField]
		private FontController _headerText;

		[SerializeField]
		private FontController _messageText;

		[SerializeField]
		private FontController _positiveButtonText;

		[SerializeField]
		private FontController _negativeButtonText;

		[SerializeField]
		private Button _closeButton;

		[SerializeField]
		private Button _positiveButton;

		[SerializeField]
		private Button _negativeButton;

		public void Configure(MessageViewController inputController)
		{
			_controller = inputController;

			// Texts that are null or empty leave the prefab's own text in place, so a caller can
			// override only some of the labels.
			if (_headerText != null && !string.IsNullOrEmpty(_controller.HeaderText))
			{
				_headerText.text = _controller.HeaderText;
			}

			if (_messageText != null && !string.IsNullOrEmpty(_controller.MessageText))
			{
				_messageText.text = _controller.MessageText;
			}

			if (_positiveButtonText != null && !string.IsNullOrEmpty(_controller.PositiveButtonText))
			{
				_positiveButtonText.text = _controller.PositiveButtonText;
			}

			if (_negativeButtonText != null && !string.IsNullOrEmpty(_controller.NegativeButtonText))
			{
				_negativeButtonText.text = _controller.NegativeButtonText;
			}

			if (_closeButton != null)
			{
				_closeButton.gameObject.SetActive(_controller.showCloseButton);
			}

			// Android back is bound to the close button when it is shown and to the negative
			// button when present, both if both exist. The positive button gets it only if neither
			// was bound; for example, a dialog with only a positive button binds back to that
			// button.
			if (_controller.AutoAssignAndroidBackButton)
			{
				bool androidBackButtonAssigned = false;

				if (_closeButton != null && _controller.showCloseButton)
				{
					_closeButton.gameObject.GetOrAddComponent<AndroidBackButton>(); 
					androidBackButtonAssigned = true;
				}

				if (_negativeButton != null)
				{
					_negativeButton.gameObject.GetOrAddComponent<AndroidBackButton>(); // Makes the negative button operate the android back button
					androidBackButtonAssigned = true;
				}

				if (!androidBackButtonAssigned && _positiveButton != null)
				{
					// Positive button should really be assigned android back only if there is no other option
					_positiveButton.gameObject.GetOrAddComponent<AndroidBackButton>();
				}
			}
		}

		public void ConfirmNegativeButtonPressed()
		{
			_controller.ConfirmNegative();
		}

		public void ConfirmPositiveButtonPressed()
		{
			_controller.ConfirmPositive();
		}
	}

	public class MessageViewController : IViewEventSubscriber, IViewDismissSubscriber
	{
		string _headerText;
		string _messageText;

		string _positiveButtonText;
		string _negativeButtonText;

		string _prefabName;

		Action _confirmPositive;
		Action _confirmNegative;
		Action _postDismiss;

		MessageView _messageView;
		PresentViewRequest _presentViewRequest;

		/// <summary>
		/// This field is public, so a caller can change it after construction; Configure reads it
		/// when the dialog arrives.
		/// </summary>
		public bool showCloseButton = false; // sets whether to show close button or not

		public bool Loading { get; private set; }

		public bool AutoAssignAndroidBackButton { get; private set; }

		bool _shouldSnapshot;

		public MessageViewController(string header = null, string message = null, string prefabName = "MessageDialog",
		                             string positiveButtonText = null, string negativeButtonText = null,
		                             Action confirmPositiveCallback = null, Action confirmNegativeCallback = null,
		                             bool showCloseButton = false, bool autoAssignAndroidBackButton = true, bool shouldSnapshot = true)
		{ 
			_headerText = header;
			_messageText = message;

			// Null callbacks become empty actions, so ConfirmPositive, ConfirmNegative and the
			// post-dismiss call need no null checks.
			_confirmPositive = (confirmPositiveCallback != null) ? confirmPositiveCallback : () => { };
			_confirmNegative = (confirmNegativeCallback != null) ? confirmNegativeCallback : () => { };
			_postDismiss = () => { } ;

			_positiveButtonText = positiveButtonText;
			_negativeButtonText = negativeButtonText;

			_prefabName = prefabName;

			this.showCloseButton = showCloseButton;
			AutoAssignAndroidBackButton = autoAssignAndroidBackButton;
			_shouldSnapshot = shouldSnapshot;
		}

		public string HeaderText
		{
			get {
				return _headerText;
			}
		}

		public string MessageText
		{
			get {
				return _messageText;
			}
		}

		public string PositiveButtonText
		{
			get {
				return _positiveButtonText;
			}
		}

		public string NegativeButtonText
		{
			get {
				return _negativeButtonText;
			}
		}

		public void SetPostDismissCallback(Action postDismissCallback)
		{
			_postDismiss = (postDismissCallback != null) ? postDismissCallback : () => { };
		}

		public static void Present(MessageViewController controller, ViewPresentation type = ViewPresentation.Immediate)
		{
			// A second Present is skipped while this controller's dialog is still loading. Once
			// the dialog has arrived, Loading is false and another Present would create a new one.
			if (controller.Loading) {
				return;
			}

			// The request is stored so that Dismiss and OnViewDismiss can cancel or remove it
			// later; ShowView writes the view load request into it.
			controller._presentViewRequest = new PresentViewRequest(controller.ShowView, type);
			controller._presentViewRequest.Push();
		}

		void ShowView()
		{
			Loading = true;

			if (_shouldSnapshot) {
				Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();			
			}

			_presentViewRequest.ViewLoadRequest = ViewManagerRegistry.MainViewManager.Create<Dialog>(_prefabName, dialog => 
				{
					Loading = false;

					_messageView = dialog.GetComponent<MessageView>();
					_messageView.Configure(this);

					dialog.gameObject.GetOrAddComponent<AndroidBackDefaultHideBehavior>();

					if (_shouldSnapshot) 
					{
						dialog.gameObject.GetOrAddComponent<SnapshotRemovalBehavior>();
					}

					dialog.SubscribeToViewEvents(this);
					dialog.Show();
				});
		}

		public void Dismiss()
		{
			// In case the message view is being loaded, we want to cancel its creation as soon as possible
			_presentViewRequest.Cancel();
			// A dialog cancelled while loading never gets its SnapshotRemovalBehavior, so the
			// snapshot taken in ShowView is removed here.
			if (Loading && _shouldSnapshot) {
				SnapshotRemovalBehavior.ProcessSnapshotRemovals(ViewManagerRegistry.MainViewManager);
			}
			// Loading is cleared so that a later Present is not ignored.
			Loading = false;

			if (_messageView != null) {
				_messageView.GetComponent<Dialog>().Hide();
			}
		}

		public void OnViewDismiss(GameObject view)
		{
			// Clearing the view first keeps a later Dismiss from hiding a dialog that is already
			// gone.
			_messageView = null;

			_presentViewRequest.Remove();

			view.GetComponent<ViewShowHideHelper>().Unsubscribe(this);
			// The post-dismiss callback runs only after the controller has let go of the view and
			// its request.
			_postDismiss();
		}

		public void ConfirmNegative()
		{
			_confirmNegative();
		}

		public void ConfirmPositive()
		{
			_confirmPositive();
		}
	}
}
