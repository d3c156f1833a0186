/*
 * Hides its view with the back key, but only while the view is shown. It joins the manager's stack
 * when a show begins and leaves on dismissal or destroy. A press during the show is remembered and
 * applied when the show ends.
 */
using System;
using UnityEngine;

namespace Belsavel.UI
{
	public class AndroidBackDefaultHideBehavior : MonoBehaviour, IViewEventSubscriber,
		IViewShowBeginSubscriber, IViewShowEndSubscriber, IViewDismissSubscriber
	{
		bool _delayedClose;
		bool _canPress;

		void IViewShowBeginSubscriber.OnViewShowBegin (GameObject view)
		{
			_delayedClose = false;
			_canPress = false;

			Singleton<AndroidBackButtonManager>.Instance.AndroidBackButtonPressedStack += OnBackButtonPressed;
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
			if (Singleton<AndroidBackButtonManager>.Instance != null) {
				Singleton<AndroidBackButtonManager>.Instance.AndroidBackButtonPressedStack -= OnBackButtonPressed;
			}
		}

		void Awake ()
		{
			SubscribeToViewEvents ();
		}

		void OnDestroy ()
		{
			UnsubscribeToViewEvents ();
			((IViewDismissSubscriber)this).OnViewDismiss (gameObject);
		}

		void OnBackButtonPressed ()
		{
			if (_canPress) {
				GetComponent<ViewShowHideHelper> ().DoHideView ();
				// Clearing _canPress stops a second press from hiding again before the next show
				// begins.
				_canPress = false;
			}
			else {
				_delayedClose = true;
			}
		}

		void SubscribeToViewEvents ()
		{
			ViewShowHideHelper helper = GetComponent<ViewShowHideHelper> ();
			if (helper != null) {
				helper.Subscribe (this);
			}
		}

		void UnsubscribeToViewEvents ()
		{
			ViewShowHideHelper helper = GetComponent<ViewShowHideHelper> ();
			if (helper != null) {
				helper.Unsubscribe (this);
			}
		}
	}
}
