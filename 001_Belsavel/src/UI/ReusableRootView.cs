/*
 * Provides a root view (IRootView) that, when a hide ends, is dismissed and returned to its parent
 * ViewManager's reuse store under its GameObject name, rather than destroyed.
 * IRootViewExtensions.ReplaceRoot uses its GameObject, ParentViewManager and ShowHideHelper to
 * swap roots. The component subscribes itself to its helper in Awake and unsubscribes in
 * OnDestroy.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
    public class ReusableRootView : MonoBehaviour, IRootView, IViewEventSubscriber, IViewHideEndSubscriber
    {
        private ViewManager _parentViewManager;
        /// <summary>
        /// Not serialized; it is always found or added on first access through ShowHideHelper.
        /// </summary>
        private ViewShowHideHelper _viewShowHideHelper;

        /// <summary>
        /// Gives IRootView callers such as ReplaceRoot the GameObject to move.
        /// </summary>
        public GameObject GameObject
        {
            get
            {
                return gameObject;
            }
        }

        /// <summary>
        /// Resolved lazily; stays null while no ancestor ViewManager exists.
        /// </summary>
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

        #region UnityEngine

        private void Awake()
        {
            SubscribeToViewEvents(this);
        }

        private void OnDestroy()
        {
            UnsubscribeToViewEvents(this);
        }

        #endregion

        /// <summary>
        /// Places the given view just above this root in the parent manager's order.
        /// </summary>
        public void MoveAboveRoot(GameObject viewToMove)
        {
            ParentViewManager.MoveAboveView(viewToMove, gameObject);
        }

        #region IViewHideSubscriber
        
        /// <summary>
        /// UnmanageView is not called before storing; a parent ViewManager is required.
        /// </summary>
        public void OnViewHideEnd(GameObject view)
        {
            ShowHideHelper.ViewDismiss();
            ParentViewManager.StoreForReuse(view, view.name);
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
