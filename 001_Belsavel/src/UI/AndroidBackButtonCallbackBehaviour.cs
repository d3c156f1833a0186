/*
 * Routes back-key presses to a swappable IAndroidBackButtonCallback. With a ViewShowHideHelper on
 * the object, it joins the manager's back-button stack when each view show begins and leaves on
 * dismissal, and a press arriving before the show finishes is held and replayed when the show
 * ends. Without a helper it joins once in Awake. Every press first passes the shared
 * DebounceManager, and the callback defaults to a no-op.
 */
using System;
using UnityEngine;

namespace Belsavel.UI
{
	/// <summary>
	/// When a view is dismissed, invoke our back button callback to cleanup any subscription.
	/// </summary>
	public class AndroidBackButtonCallbackBehaviour : MonoBehaviour, IViewEventSubscriber,
		IViewShowBeginSubscriber, IViewShowEndSubscriber, IViewDismissSubscriber
	{
		IAndroidBackButtonCallback _callback;
		/// <summary>
		/// _delayedClose records a press that arrived before the show ended; _canPress stays false
		/// from show begin until show end.
		/// </summary>
		bool _delayedClose;
		bool _canPress;

		void IViewShowBeginSubscriber.OnViewShowBegin (GameObject view)
		{
			_delayedClose = false;
			_canPress = false;

			SubscribeToAndroidBackButtonManager ();
		}

		void IViewShowEndSubscriber.OnViewShowEnd (GameObject view)
		{
			_canPress = true;
			if (_delayedClose) {
				OnBackButtonPressed ();
			}
		}

		void IViewDismissSubscriber.OnViewDismiss (GameObject view)
		{
			UnsubscribeToAndroidBackButtonManager ();
		}

		public IAndroidBackButtonCallback Callback {
			get {
				if (_callback == null) {
					// Creating a no-op lazily means Invoke always has a target when nothing was
					// assigned; Parent is set so callbacks such as the hide one can reach
					// components on this object.
					_callback = new AndroidBackButtonCallbackNoOp ();
					_callback.Parent = this;
				}
				return _callback;
			}
			set {
				_callback = value;
				_callback.Parent = this;
			}
		}

		void Awake ()
		{
			ViewShowHideHelper helper = GetComponent<ViewShowHideHelper> ();
			if (helper != null) {
				SubscribeToViewEvents (helper);
			}
			else {
				SubscribeToAndroidBackButtonManager ();
			}
		}

		void OnDestroy ()
		{
			ViewShowHideHelper helper = GetComponent<ViewShowHideHelper> ();
			if (helper != null) {
				UnsubscribeToViewEvents (helper);
				UnsubscribeToAndroidBackButtonManager ();
			}
			else {
				UnsubscribeToAndroidBackButtonManager ();
			}
		}

		void OnBackButtonPressed ()
		{
			// Presses rejected by DebounceManager are dropped, not deferred like presses during a
			// show.
			if (!Singleton<Belsavel.InputHandling.DebounceManager>.Instance.HasDelayElapsed ())
				return;

			Singleton<Belsavel.InputHandling.DebounceManager>.Instance.TouchUp ();
			if (_canPress) {
				Callback.Invoke ();
			}
			else {
				_delayedClose = true;
			}
		}

		void SubscribeToViewEvents (ViewShowHideHelper helper)
		{
			if (helper != null) {
				helper.Subscribe (this);
			}
		}

		void UnsubscribeToViewEvents (ViewShowHideHelper helper)
		{
			if (helper != null) {
				helper.Unsubscribe (this);
			}
		}

		void SubscribeToAndroidBackButtonManager ()
		{
			if (Singleton<AndroidBackButtonManager>.Instance != null) {
				Singleton<AndroidBackButtonManager>.Instance.AndroidBackButtonPressedStack += OnBackButtonPressed;
			}
		}

		void UnsubscribeToAndroidBackButtonManager ()
		{
			if (Singleton<AndroidBackButtonManager>.Instance != null) {
				Singleton<AndroidBackButtonManager>.Instance.AndroidBackButtonPressedStack -= OnBackButtonPressed;
			}
		}
	}
}
