/*
 * Restores the main canvas snapshot once no view carrying this component is left under a view
 * manager. Each instance subscribes to dismiss events through a ViewShowHideHelper in Awake and
 * finds its parent ViewManager in Start. On dismiss or destroy it asks that manager for views with
 * this component and calls ResumeAndHide on MainCanvasSnapshotter when none is left.
 */
using System;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

public class SnapshotRemovalBehavior : MonoBehaviour, IViewEventSubscriber, IViewDismissSubscriber {
	private ViewShowHideHelper _viewShowHideHelper;
	private ViewManager _parentViewManager;

	private void Awake() {
		_viewShowHideHelper = this.GetOrAddComponent<ViewShowHideHelper>();
		_viewShowHideHelper.Subscribe( this );
	}

	private void Start() {
		_parentViewManager = ViewManager.GetParentViewManager( transform );
	}

	public void OnViewDismiss( GameObject view ) {
		AttemptSnapshotRemoval();
	}

	public static void ProcessSnapshotRemovals( ViewManager viewManager ) {
		if ( viewManager == null )
			return;

		var otherViews = viewManager.GetViewComponents<SnapshotRemovalBehavior>();

		var mainSnapshotter = viewManager.gameObject.GetComponentInChildren<Snapshotter>();

		if ( otherViews != null && otherViews.Length == 0 && mainSnapshotter != null )
			mainSnapshotter.ResumeAndHide();
	}

	private void AttemptSnapshotRemoval() {
		if ( _parentViewManager == null )
			return;

		var otherViews = _parentViewManager.GetViewComponents<SnapshotRemovalBehavior>();

		// A single entry that is this instance counts as none left, so the last such view can
		// release the snapshot from its own dismiss or destroy.
		if ( otherViews == null || otherViews.Length == 0 || ( otherViews.Length == 1 && otherViews[0] == this ) ) {
			if ( Snapshotter.MainCanvasSnapshotter == null ) {
				return;
			}

			Snapshotter.MainCanvasSnapshotter.ResumeAndHide();
		}
	}

	private void OnDestroy() {
		AttemptSnapshotRemoval();

		if ( _viewShowHideHelper != null )
			_viewShowHideHelper.Unsubscribe( this );
	}
}
