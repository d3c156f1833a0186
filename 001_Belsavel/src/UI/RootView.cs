/*
 * Provides a root view (IRootView) whose show and hide go through a ViewShowHideHelper.
 * IRootViewExtensions.ReplaceRoot uses its GameObject, ParentViewManager and ShowHideHelper to
 * move, show and hide it. When a hide ends, the view is dismissed; if destroyAfterHiding is set,
 * it is also removed from the parent ViewManager (when there is one) and destroyed. The component
 * subscribes itself to its helper in Awake and unsubscribes in OnDestroy.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
    public class RootView : MonoBehaviour, IRootView, IViewEventSubscriber, IViewHideEndSubscriber
    {
        #region Member Variables

        private ViewManager _parentViewManager;

        /// <summary>
        /// Can be assigned in the inspector; Awake finds or adds it if it is empty.
        /// </summary>
        [SerializeField]
        private ViewShowHideHelper _viewShowHideHelper;

        /// <summary>
        /// When false, a finished hide only dismisses the view, and the GameObject stays in place.
        /// </summary>
        public bool destroyAfterHiding = true;
        
        /// <summary>
        /// Exposes the GameObject to IRootView callers such as ReplaceRoot.
        /// </summary>
        public GameObject GameObject
        {
            get
            {
                return gameObject;
            }
        }

        public ViewManager ParentViewManager
        {
            get
            {
                if (_parentViewManager == null)
                {
                    _parentViewManager = ViewManager.GetParentViewManager(transform);
                }

                return _parentViewManager;
            }
        }

        /// <summary>
        /// Public so that ReplaceRoot and Hide in IRootViewExtensions can drive showing and hiding.
        /// </summary>
        public ViewShowHideHelper ShowHideHelper
        {
            get
            {
                if (_viewShowHideHelper == null)
                {
                    _viewShowHideHelper = gameObject.GetOrAddComponent<ViewShowHideHelper>();
                }

                return _viewShowHideHelper;
            }
        }

        #endregion

        #region UnityEngine

        private void Awake()
        {
            if (_viewShowHideHelper == null)
            {
                _viewShowHideHelper = gameObject.GetOrAddComponent<ViewShowHideHelper>();
            }

            // The subscription makes OnViewHideEnd run when a hide completes.
            SubscribeToViewEvents(this);
        }

        private void OnDestroy()
        {
            UnsubscribeToViewEvents(this);
        }

        #endregion

        /// <summary>
        /// Places the given view directly above this root in the parent manager's ordering.
        /// </summary>
        public void MoveAboveRoot(GameObject viewToMove)
        {
            ParentViewManager.MoveAboveView(viewToMove, gameObject);
        }

        #region IViewHideSubscriber

        /// <summary>
        /// Dismisses the view first; unregistering and destroying happen only when
        /// destroyAfterHiding is set.
        /// </summary>
        public void OnViewHideEnd(GameObject view)
        {
            ShowHideHelper.ViewDismiss();

            if(destroyAfterHiding)
            {
                // With no ancestor manager, the view is destroyed without being unregistered.
                if(ParentViewManager != null)
                {
                    ParentViewManager.UnmanageView(view);
                }
            
                Destroy(view);
            }
        }
        #endregion

        #region IViewEventSubscriber

        public void SubscribeToViewEvents(IViewEventSubscriber subscriber)
        {
            ShowHideHelper.Subscribe(subscriber);
        }

        public void UnsubscribeToViewEvents(IViewEventSubscriber subscriber)
        {
            ShowHideHelper.Unsubscribe(subscriber);
        }

        #endregion
    }
}
