/*
 * Presents the event info dialog through the presentation queue. Present pushes ShowView, which
 * pauses the main canvas snapshot, creates "EventInfoDialog", fills it with the manager's event
 * name and info text, and subscribes this controller to the dialog's events. Closing hides the
 * dialog. OnViewDismiss then takes ShowView out of the queue and unsubscribes.
 */
using System;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.UI;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;
using Belsavel.WorldEvent;

namespace Belsavel.Game.WorldEvent {

public class WorldEventInfoViewController : IWorldEventInfoViewDelegate, IViewEventSubscriber, IViewDismissSubscriber {
	WorldEventInfoView _view;
	IAppWorldEventManager _worldEventManager;

	public WorldEventInfoViewController () {
		_worldEventManager = AppWorldEventManagerFactory.GetAppWorldEventManager();
	}

	#region ViewLoading

	public static void Present(WorldEventInfoViewController controller, ViewPresentation mode) {
		ViewPresentationManager.Instance.Push(controller.ShowView, mode);
	}

	void ShowView() {
		Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
		ViewManagerRegistry.MainViewManager.Create<Dialog>("EventInfoDialog", dialog => {
			_view = dialog.GetComponent<WorldEventInfoView>();

			var config = new WorldEventInfoViewConfig();
			config.BodyText = _worldEventManager.InfoText;
			config.HeaderText = _worldEventManager.EventName;
			config.Delegate = this;
			_view.Configure(config);
			
			dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
			dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
			dialog.SubscribeToViewEvents(this);
			dialog.Show();
		});
	}

	/// <summary>
	/// _view is cleared so a repeated close does not hide the dialog twice.
	/// </summary>
	void Dismiss() {
		if (_view != null) {
			_view.GetComponent<Dialog>().Hide();
			_view = null;
		}
	}

	#endregion

	#region IViewDismissSubscriber implementation

	public void OnViewDismiss(GameObject view) {
		// This removes the ShowView entry pushed by Present once the dialog is gone, and
		// unsubscribing stops later view events from reaching this controller.
		ViewPresentationManager.Instance.Remove(ShowView);
		view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
	}

	#endregion

	#region IWorldEventInfoViewDelegate implementation
	
	public void HandleClosePressed ()
	{
		Dismiss();
	}
	
	#endregion
}
}
