/*
 * Drives one progress bar over a game object. The constructor stores the target, the times and an
 * optional completion callback. A static Present method then either gets a reusable
 * "ProgressBarView" from the main view manager or turns on a ProgressBarView already under the
 * target. SetupView makes the bar follow the target, configures the view with this controller,
 * subscribes to the view's show and dismiss events, and shows it. The view's countdown writes
 * TimeLeft back through its update callback and is given a callback that calls Complete, which
 * runs the completion callback and hides the bar.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.CellBoard
{
	public class ProgressBarViewController : IViewEventSubscriber, IViewShowBeginSubscriber, IViewDismissSubscriber
	{
		private ProgressBarView _progressBarView;
		private ReusableView _reusableView;
		private GameObject _objectInProgress;
		private FollowTransformUIObject _followTransformUIObject;
		private Vector3 _offset;

		public delegate void OnProgressComplete();
		private OnProgressComplete _onProgressCompleteCallback = () => {};

		public long TotalTime { get; set; }
		public long TimeLeft { get; set; }
		/// <summary>
		/// Elapsed time, e.g. TotalTime 100 and TimeLeft 30 give 70.
		/// </summary>
		private long ProgressTime { get { return TotalTime - TimeLeft; } }

		public Vector3? Scale { get; set; }
		public Vector2? Pivot { get; set; }

		/// <summary>
		/// An omitted offset is the default zero vector. A null callback replaces the no-op
		/// default, which is why Complete checks for null.
		/// </summary>
		public ProgressBarViewController(GameObject objectInProgress, long timeLeft, long totalTime, [Optional]Vector3 offset, OnProgressComplete onProgressCompleteCallback = null)
		{
			_objectInProgress = objectInProgress;
			TimeLeft = timeLeft;
			TotalTime = totalTime;
			_offset = offset;
			_onProgressCompleteCallback = onProgressCompleteCallback;
		}

		public static void Present(ProgressBarViewController controller)
		{
			controller.ShowView();
		}

		private void ShowView()
		{
			// Setup happens inside the callback, which receives the reused or newly created view.
			ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("ProgressBarView", (ReusableView reusableView) =>
			{
				SetupView(reusableView);
			});
		}

		private void ShowViewAtBottom() {
			ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("ProgressBarView", (ReusableView reusableView) =>
			                                                                {
				SetupView(reusableView);
				// Moved to the bottom only after SetupView has configured and shown the view.
				ViewManagerRegistry.MainViewManager.MoveToBottom(reusableView.gameObject);
			});
		}

		private void SetupView(ReusableView reusableView)
		{
			// Stored before the null check so that Dismiss can hide this view when the target
			// object is already gone.
			_reusableView = reusableView;
			if(_objectInProgress == null)
			{
                Dismiss();
				return;
			}
			
			_progressBarView = reusableView.GetComponent<ProgressBarView>();
			
			_followTransformUIObject = _progressBarView.gameObject.GetOrAddComponent<FollowTransformUIObject>();
			// The follower is not destroyed when its target is lost; it calls targetLostCallback
			// instead, which dismisses this controller's view.
			_followTransformUIObject.DestroyIfTargetLost = false;
			_followTransformUIObject.Offset = _offset;
			
			ProgressBarViewController controller = this;
			_followTransformUIObject.targetLostCallback = new System.Action(() =>
			{
				controller.Dismiss();
			});
			
			// Configure sets pivot and scale and starts the countdown from the current TimeLeft
			// before following begins.
			_progressBarView.Configure(this);
			SetToFollow(_objectInProgress.transform);
			
			// Subscribing before Show lets OnViewShowBegin run for this showing and hide the bar
			// while bars are globally disabled.
			_reusableView.SubscribeToViewEvents(this);
			
			_reusableView.Show();
		}

		/// <summary>
		/// Reconfiguring restarts the view's countdown from the new TimeLeft. If no view exists
		/// yet, the values are only stored and are used at the next setup.
		/// </summary>
		public void Reset(long timeLeft, long totalTime)
		{
			TimeLeft = timeLeft;
			TotalTime = totalTime;
			
			if(_progressBarView != null)
				_progressBarView.Configure(this);
			
		}

		// put ProgressBarView under object in it's hierarchy
		public static void PresentWithViewInObject(ProgressBarViewController controller)
		{
			controller.ShowViewInParent();
		}

		// put ProgressBarView at the bottom of the view manager's hierarchy
		public static void PresentViewAtBottomOfHierarchy(ProgressBarViewController controller)
		{
			controller.ShowViewAtBottom();
		}

		private void ShowViewInParent()
		{
			// Inactive children are searched too, and the first match is used. This path uses no
			// ReusableView or follower, so Dismiss does nothing here. If no ProgressBarView is
			// found, nothing is shown.
			ProgressBarView[] targets = _objectInProgress.GetComponentsInChildren<ProgressBarView>(true);
			if(targets.Length > 0)
			{
				_progressBarView = targets[0];
				_progressBarView.Configure(this);
				_progressBarView.SetActive(true);
			}
		}

		public void SetActive(bool active)
		{
			if(_progressBarView != null)
				_progressBarView.SetActive(active);
		}

		public void Dismiss()
		{
			if(_reusableView != null)
				_reusableView.Hide();
		}


		#region IViewEventSubscriber implementation
		
		/// <summary>
		/// Clearing _reusableView makes later Dismiss calls do nothing. The follower was created in
		/// SetupView before this subscription was made.
		/// </summary>
		public void OnViewDismiss(GameObject view)
		{
			_reusableView.UnsubscribeToViewEvents(this);
			_reusableView = null;
			_followTransformUIObject.enabled = false;
		}

		public void OnViewShowBegin (GameObject view)
		{
			if (ProgressBarView.ProgressBarDisabled ())
			{
				SetActive (false);
			}
		}
		#endregion
		
		
		#region IFollowTransformInterface Implementation
		// Sets the view to follow a given object.
		public void SetToFollow(Transform targetTransform)
		{
			_followTransformUIObject.TargetTransform = targetTransform;
			_followTransformUIObject.enabled = true;
		}
		#endregion


		#region IProgressTrackingCallbackSubscriber implementation
		public float GetProgress()
		{
			// The fraction done, e.g. TotalTime 100 and TimeLeft 30 give 0.7.
			return ProgressTime / (float)TotalTime;
		}
		
		/// <summary>
		/// Runs the callback first and then hides the bar. Hiding does nothing if no view has been
		/// attached.
		/// </summary>
		public void Complete()
		{			
			// call on progress complete callback
			if (_onProgressCompleteCallback != null)
			{
				_onProgressCompleteCallback();
			}
			// set object to inactive
			SetActive(false);
		}
		#endregion
	}
}
