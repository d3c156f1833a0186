/*
 * A singleton that orders presentation actions. Immediate pushes go to the front of a stack list,
 * and Background pushes are sorted into a queue by CompareTo. ProcessNext starts at most one
 * end-of-frame pass. That pass processes stack[0] if the stack has entries; otherwise it starts a
 * timed delay that moves the queue head to the front of the stack and schedules another pass.
 * Nothing is processed before Initialize, and a level load resets everything. Actions implementing
 * the subscriber interfaces are told about their own push and removal and about those of other
 * actions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.UI
{
	public class ViewPresentationManager : Singleton<ViewPresentationManager>, IViewPresentationManager
	{
		/// <summary>
		/// Index 0 is the top. Both Immediate pushes and promoted background actions insert at 0,
		/// so the newest is processed first. Processing leaves it in place; only Remove or Reset
		/// takes it out.
		/// </summary>
		private List<IPresentationAction> _stack = new List<IPresentationAction> ();
		/// <summary>
		/// Kept in ascending CompareTo order. The head is the next action to wait out its delay and
		/// be promoted.
		/// </summary>
		private List<IPresentationAction> _queue = new List<IPresentationAction> ();
		private List<IOtherPresentationEventSubscriber> _eventSubscribers = new List<IOtherPresentationEventSubscriber> ();
		private Coroutine _backgroundDelayCoroutine;
		private Coroutine _processNextCoroutine;
		private bool _isInitialized;
		/// <summary>
		/// Counts background pushes that the pending pass has not yet absorbed. Each one makes that
		/// pass wait one more frame.
		/// </summary>
		private int _queuedViewsPendingProcessing;
		/// <summary>
		/// A nesting count: every Pause needs a matching Resume before background processing
		/// restarts.
		/// </summary>
		private int _pauseBackgroundViewPresentationCount;

		#region IViewPresentationManager implementation

		/// <summary>
		/// Searches only the list matching type. IndexOf uses Equals, so the stored element
		/// returned may be a different instance that compares equal.
		/// </summary>
		IPresentationAction IViewPresentationManager.Find (IPresentationAction action, ViewPresentation type)
		{
			int index;

			switch (type) {
			case ViewPresentation.Immediate:
				index = _stack.IndexOf (action);
				if (index != -1) {
					return _stack [index];
				}
				break;
			case ViewPresentation.Background:
				index = _queue.IndexOf (action);
				if (index != -1) {
					return _queue [index];
				}
				break;
			}

			return null;
		}

		#endregion

		private void OnEnable ()
		{
			// just in case, process any queued views that would have been paused 
			ProcessNext ();
		}

		/// <summary>
		/// Does not clear _isInitialized; OnLevelWasLoaded does that separately. Nulling the
		/// handles lets ProcessNext start new coroutines afterwards.
		/// </summary>
		private void Reset ()
		{
			_queuedViewsPendingProcessing = 0;
			_pauseBackgroundViewPresentationCount = 0;
			_stack.Clear ();
			_queue.Clear ();
			_eventSubscribers.Clear ();
			_backgroundDelayCoroutine = null;
			_processNextCoroutine = null;
			StopAllCoroutines ();
		}

		private void OnDisable ()
		{
			// A stopped background delay is started again from its full length the next time the
			// queue head is processed, for example after OnEnable.
			StopBackgroundCoroutine ();
			StopProcessNextCoroutine ();
		}

		protected override void OnDestroy ()
		{
			Reset ();
			base.OnDestroy ();
		}

		/// <summary>
		/// After a level load, pushes are stored but nothing is processed until Initialize is
		/// called again.
		/// </summary>
		private void OnLevelWasLoaded (int level)
		{
			_isInitialized = false;
			Reset ();
		}

		public void Push (IPresentationAction presentViewAction, ViewPresentation type)
		{
			// The action can veto its own push. In that case no notifications are sent and nothing
			// is stored.
			if (!presentViewAction.ShouldPushAction (this)) {
				return;
			}

			// Runs before the action joins _eventSubscribers, so it hears of its own push only
			// through OnWillPushAction.
			SendPushingNotifications (presentViewAction);
			SubscribeToOthersIfNecessary (presentViewAction);

			switch (type) {
			case ViewPresentation.Immediate:
				_stack.Insert (0, presentViewAction);
				// A new immediate action stops any running background delay so the queue head is
				// not promoted meanwhile. The delay restarts in full once the stack is empty.
				StopBackgroundCoroutine ();
				break;
			case ViewPresentation.Background:
				_queuedViewsPendingProcessing++;
				InsertBackgroundAction (presentViewAction);
				// The running delay belongs to the old head. It is stopped only when the new
				// action sorts ahead of that head; otherwise the countdown continues.
				if (presentViewAction == _queue.GetFirst ()) {
					StopBackgroundCoroutine ();
				}
				break;
			}

			ProcessNext ();
		}

		/// <summary>
		/// Removing the head of the queue stops its running background delay, so the removed action
		/// is not moved onto the stack when the delay would have ended.
		/// </summary>
		public IPresentationAction Remove (IPresentationAction action)
		{
			IPresentationAction ret = null;

			// First check the stack
			var index = _stack.IndexOf (action);
			if (index != -1) {
				ret = _stack [index];
				_stack.RemoveAt (index);
			}

			// If not found, check the queue
			if (ret == null) {
				index = _queue.IndexOf (action);
				if (index != -1) {
					ret = _queue [index];
					_queue.RemoveAt (index);
					// Index 0 is the action whose delay may be running. Stopping it keeps
					// BackgroundDelay from promoting an action that is no longer queued.
					if (index == 0) {
						StopBackgroundCoroutine ();
					}
				}
			}

			// If it's really in our queue/stack, notify everyone
			if (ret != null) {
				// Unsubscribing first means the removed action gets OnDidRemoveAction but no
				// OnDidRemoveOtherAction about itself.
				UnsubscribeToOthersIfNecessary (ret);
				SendRemovingNotifications (ret);
				ProcessNext ();
			}

			return ret;
		}

		public void Initialize ()
		{
			_isInitialized = true;
			ProcessNext ();
		}

		public bool IsPresenting ()
		{
			// Queued actions still waiting out their delay count as presenting.
			return _stack.Count > 0 || _queue.Count > 0;
		}

		public void PauseBackgroundViewPresentation ()
		{
			_pauseBackgroundViewPresentationCount++;
			StopBackgroundCoroutine ();
		}

		public void ResumeBackgroundViewPresentation ()
		{
			_pauseBackgroundViewPresentationCount--;
			// Extra Resume calls are clamped so they cannot bank pauses in advance.
			if (_pauseBackgroundViewPresentationCount < 0) {
				_pauseBackgroundViewPresentationCount = 0;
			}

			if (_pauseBackgroundViewPresentationCount > 0) {
				return;
			}

			ProcessNext ();
		}

		public override string ToString ()
		{
			StringBuilder builder = new StringBuilder ("Stack:\n");

			var copyOfStack = _stack.ToArray ();
			for (int i = 0; i < copyOfStack.Length; i++) {
				IPresentationAction action = copyOfStack [i];
				builder.Append ("[" + i + "]: " + action.PresentationAction.Method.ReflectedType + " (" + action + ")\n");
			}

			builder.Append ("Queue:\n");
			for (int i = 0; i < _queue.Count; i++) {
				IPresentationAction action = _queue [i];
				builder.Append ("[" + i + "]: " + action.PresentationAction.Method.ReflectedType + " (" + action + ")\n");
			}

			builder.Append ("Block Background Views: " + (_pauseBackgroundViewPresentationCount > 0) + "\n");
			return builder.ToString ();
		}

		/// <summary>
		/// Inserts before the first element that compares greater, so ties keep arrival order. If
		/// CompareTo orders by a key, then with keys 1,3,3,5 a new 3 goes in just before the 5.
		/// </summary>
		private void InsertBackgroundAction (IPresentationAction presentViewAction)
		{
			for (int i = 0; i < _queue.Count; i++) {
				if (_queue [i].CompareTo (presentViewAction) > 0) {
					_queue.Insert (i, presentViewAction);
					return;
				}
			}

			_queue.Add (presentViewAction);
		}

		private void ProcessNext ()
		{
			// Calls made while a pass is pending merge into it. Calls made before Initialize are
			// dropped, and Initialize makes up for them with one call.
			if (_isInitialized && _processNextCoroutine == null) {
				_processNextCoroutine = StartCoroutine (ProcessNextAtEndOfFrame ());
			}
		}

		private void ProcessImmediateViews ()
		{
			IPresentationAction nextAction = _stack [0];
			nextAction.Process ();
		}

		private void ProcessBackgroundViews ()
		{
			// While paused, the head's delay is not started; Resume calls ProcessNext again once
			// the count reaches zero.
			if (_pauseBackgroundViewPresentationCount > 0) {
				return;
			}

			IPresentationAction nextAction = _queue.GetFirst ();

			// A delay already counting down is left alone rather than restarted.
			if (_backgroundDelayCoroutine == null) {
				_backgroundDelayCoroutine = StartCoroutine (BackgroundDelay (nextAction));
			}
		}


		private void SendPushingNotifications (IPresentationAction action)
		{
			// Notify all others we're pushing an action
			for (int i = 0; i < _eventSubscribers.Count; i++) {
				_eventSubscribers [i].OnWillPushOtherAction (this, action);
			}

			// Notify ourselves
			var subscriber = action as IPresentationEventSubscriber;
			if (subscriber != null) {
				subscriber.OnWillPushAction (this);
			}
		}

		private void SendRemovingNotifications (IPresentationAction action)
		{
			// Notify the action
			var subscriber = action as IPresentationEventSubscriber;
			if (subscriber != null) {
				subscriber.OnDidRemoveAction (this);
			}

			// Notify all subscribers
			for (int i = 0; i < _eventSubscribers.Count; i++) {
				_eventSubscribers [i].OnDidRemoveOtherAction (this, action);
			}
		}

		private void SubscribeToOthersIfNecessary (IPresentationAction action)
		{
			// If it's an event subscriber, add it to our list of event subscribers
			var subscriber = action as IOtherPresentationEventSubscriber;
			if (subscriber != null) {
				_eventSubscribers.Add (subscriber);
			}
		}

		private void UnsubscribeToOthersIfNecessary (IPresentationAction action)
		{
			// If it's an event subscriber, remove it from our event subscribers
			var subscriber = action as IOtherPresentationEventSubscriber;
			if (subscriber != null) {
				_eventSubscribers.Remove (subscriber);
			}
		}

		private IEnumerator ProcessNextAtEndOfFrame ()
		{
			// Waits for the end of the frame (so StartCoroutine returns before the pass runs and
			// the pass's own reset of _processNextCoroutine is not overwritten), then one more per
			// background push made since the last pass, then handles the stack before the queue.
			yield return new WaitForEndOfFrame ();
			// For example, three background pushes in one frame set the count to 3, so the pass
			// waits four end-of-frame yields in all. Pushes made while it waits also extend the
			// wait.
			while (_queuedViewsPendingProcessing > 0) {
				_queuedViewsPendingProcessing--;
				yield return new WaitForEndOfFrame ();
			}

			// Cleared before processing, so a Push or Remove triggered during Process can schedule
			// the next pass.
			_processNextCoroutine = null;

			if (_stack.Count > 0) {
				ProcessImmediateViews ();
			} else if (_queue.Count > 0) {
				ProcessBackgroundViews ();
			}
		}

		private IEnumerator BackgroundDelay (IPresentationAction action)
		{
			// WaitForSeconds uses scaled time, so a time scale of zero holds the action in the
			// queue.
			yield return new WaitForSeconds (action.BackgroundDelay);
			_backgroundDelayCoroutine = null;
			// Promotes the action from the queue to the top of the stack; the next pass then
			// processes it as immediate.
			_queue.Remove (action);
			_stack.Insert (0, action);
			ProcessNext ();
		}

		private void StopProcessNextCoroutine ()
		{
			if (_processNextCoroutine != null) {
				StopCoroutine (_processNextCoroutine);
			}

			_processNextCoroutine = null;
		}

		private void StopBackgroundCoroutine ()
		{
			if (_backgroundDelayCoroutine != null) {
				StopCoroutine (_backgroundDelayCoroutine);
			}

			_backgroundDelayCoroutine = null;
		}
	}
}
