/*
 * Tracks a view's lifecycle through ViewState, from Started through Showing, Idle, Hiding and
 * Hidden to Dismissed, broadcasting to subscribers on each later transition. DoShowView attaches
 * the GameObject to the parent ViewManager and, one frame later, hands the show to an
 * IViewShowHideDelegate component if present, else completes at once. DoHideView likewise
 * delegates or completes, then detaches. The delegate reports back through callbacks set in Start,
 * and the CanvasGroup is interactable only after a show completes.
 */
using UnityEngine;
using System.Collections;
using Belsavel.Core;

namespace Belsavel.UI
{
	public class ViewShowHideHelper : MonoBehaviour
	{
		public enum ViewState
		{
			ViewStateStarted,
			ViewStateShowing,
			ViewStateIdle,
			ViewStateHiding,
			ViewStateHidden,
			ViewStateDismissed
		};
		
		IViewShowHideDelegate ViewShowHideDelegate
		{
			get {
				return gameObject.GetComponent<IViewShowHideDelegate>();
			}
		}
		
		public ViewState CurrentState {
			get {
				return _currentState;
			}
		}
		
		public bool HasStateCompleted( ViewState state )
		{
			// Relies on enum declaration order, so HasStateCompleted(ViewStateShowing) is true
			// from Idle onward; reordering the enum changes every answer.
			return CurrentState > state;
		}

		private UnityEngine.CanvasGroup _canvasGroup;
		private UnityEngine.CanvasGroup CanvasGroup {
			get {
				if (_canvasGroup == null && gameObject != null) {
					_canvasGroup = gameObject.GetComponent<UnityEngine.CanvasGroup> ();
				}
				return _canvasGroup;
			}
		}

		private ViewManager _parentViewManager;
		private ViewState _currentState;
		private System.Collections.IEnumerator _showInternalCoroutine;
		private ICoroutineHelper _viewHideCoroutine;
		private ViewEventSubscriptionManager _viewEventSubscriptionManager = new ViewEventSubscriptionManager();
		
		void Start()
		{
			_currentState = ViewState.ViewStateStarted;
			// Callbacks are set only if the delegate component exists at Start; one added later
			// never gets them.
			if( ViewShowHideDelegate != null ) {
				SetupViewShowHideDelegateCallbacks();
			}
		}

		void OnApplicationQuit()
		{
			_viewEventSubscriptionManager.Clear();
		}

		void OnDestroy()
		{
			if( _viewHideCoroutine != null && _viewHideCoroutine.IsRunning() ) {
				_viewHideCoroutine.Stop();
			}
			_viewHideCoroutine = null;
			
			// A helper destroyed without a dismiss still broadcasts the dismiss event to its
			// subscribers.
			if( CurrentState != ViewState.ViewStateDismissed ) {
				ViewDismiss();
			}
		}
		
		void OnDisable()
		{
			// Disabled mid-hide, the delegate may never report back, so ViewHideEnd is scheduled
			// through CoroutineHelper one frame later to still reach Hidden.
			if( CurrentState == ViewState.ViewStateHiding ) {
				if( _viewHideCoroutine == null || _viewHideCoroutine.IsRunning() ) {
					_viewHideCoroutine = CoroutineHelper.WaitOneFrame(ViewHideEnd);
				}
			}
		}

		private ViewManager ParentViewManager {
			get {
				if (_parentViewManager == null) {
					_parentViewManager = ViewManager.GetParentViewManager (transform);
				}
				return _parentViewManager;
			}
		}
		
		public void DoShowView()
		{
			ParentViewManager.AttachView( gameObject );
			ViewShowBegin();
			
			// On an inactive object the show coroutine never starts, so the state stays Showing.
			if( this.isActiveAndEnabled )
			{
				_showInternalCoroutine = ShowInternal();
				StartCoroutine( _showInternalCoroutine );
			}
		}

		public void DoHideView()
		{
			// Unity's overloaded equality makes a destroyed component equal null, so calls on it
			// return early.
			if(this == null){
				return;
			}
			
			// Stops the pending show so its deferred BeginViewDelegateShow cannot run after hiding
			// starts.
			if(_showInternalCoroutine != null) {
				StopCoroutine( _showInternalCoroutine );
				_showInternalCoroutine = null;
			}

			ViewHideBegin();
			SetInteractable( false );
			
			// The delegate hides only a view still attached; otherwise the hide completes at once.
			if( ViewShowHideDelegate != null && ParentViewManager != null && ParentViewManager.IsViewAttached(gameObject) ) {
				ViewShowHideDelegate.BeginViewDelegateHide();
			}
			else {
				OnHideComplete();
			}
		}
				
		void SetupViewShowHideDelegateCallbacks()
		{
			ViewShowHideDelegate.OnViewDelegateShowComplete = new StateEventCallback(OnShowComplete);
			ViewShowHideDelegate.OnViewDelegateHideComplete = new StateEventCallback(OnHideComplete);
		}

		IEnumerator ShowInternal()
		{
			// Defers the show by one frame.
			yield return null;
			
			SetInteractable( false );
			
			if( ViewShowHideDelegate != null ) {
				ViewShowHideDelegate.BeginViewDelegateShow();
			}
			else {
				OnShowComplete();
			}
		}
		
		void OnShowComplete()
		{
			SetInteractable( true );
			ViewShowEnd ();
		}
		
		void OnHideComplete()
		{
			if( ParentViewManager != null ) {
				ParentViewManager.DetachView( gameObject );
			}
			ViewHideEnd();
		}

		void SetInteractable( bool interactable )
		{
			if( CanvasGroup ) {
				CanvasGroup.interactable = interactable;
			}
		}

		public void Subscribe (IViewEventSubscriber subscriber)
		{
			_viewEventSubscriptionManager.Subscribe(subscriber);
		}

		public void Unsubscribe (IViewEventSubscriber subscriber)
		{
			_viewEventSubscriptionManager.Unsubscribe(subscriber);
		}
		
		void ViewShowBegin()
		{
			_currentState = ViewState.ViewStateShowing;
			_viewEventSubscriptionManager.BroadcastEvent<IViewShowBeginSubscriber>(gameObject);
		}
		
		void ViewShowEnd()
		{
			_currentState = ViewState.ViewStateIdle;
			_viewEventSubscriptionManager.BroadcastEvent<IViewShowEndSubscriber>(gameObject);
		}

		void ViewHideBegin()
		{
			_currentState = ViewState.ViewStateHiding;
			_viewEventSubscriptionManager.BroadcastEvent<IViewHideBeginSubscriber>(gameObject);
		}
		
		void ViewHideEnd()
		{
			_currentState = ViewState.ViewStateHidden;
			// Clears any pending fallback from OnDisable so ViewHideEnd does not run twice.
			if (_viewHideCoroutine != null) {
				_viewHideCoroutine.Stop();
				_viewHideCoroutine = null;
			}
			_viewEventSubscriptionManager.BroadcastEvent<IViewHideEndSubscriber>(gameObject);
		}

		public void ViewDismiss()
		{
			_currentState = ViewState.ViewStateDismissed;
			_viewEventSubscriptionManager.BroadcastEvent<IViewDismissSubscriber>(gameObject);
		}
	}
}
