/*
 * Runs a dialog view whose show and hide go through a ViewShowHideHelper on the same GameObject,
 * and keeps the parent ViewManager's dialog underlay in step with it. Show starts the helper's
 * show and, one frame later, asks DialogUnderlay to work out which dialog the underlay should sit
 * under. The hide-begin callback asks for the same update when a hide starts. When the hide ends,
 * the view is dismissed, removed from its parent ViewManager if there is one, and destroyed. The
 * component subscribes itself to its helper's events in Awake and unsubscribes in OnDestroy.
 */
using System;
using System.Collections;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
    // To get an UnderLay on top of the first dialog, add a DialogUnderlay to the ViewManager where you instantiate.

    public class Dialog : MonoBehaviour, IDialog, IViewEventSubscriber, IViewHideBeginSubscriber, IViewHideEndSubscriber
    {
        #region Member Variables

        /// <summary>
        /// Can be assigned in the inspector; if it is left empty, Awake finds or adds the component
        /// on this GameObject.
        /// </summary>
        [SerializeField]
        private ViewShowHideHelper _viewShowHideHelper;

        /// <summary>
        /// Cached by ParentViewManager on first successful lookup.
        /// </summary>
        private ViewManager _parentViewManager;

        #endregion

        #region UnityEngine Methods

        /// <summary>
        /// Recomputes the underlay when a hide starts; DialogUnderlay skips dialogs whose state is
        /// hiding, hidden or dismissed.
        /// </summary>
        void IViewHideBeginSubscriber.OnViewHideBegin(GameObject view)
        {
            // With no ViewManager ancestor there is no underlay to update.
            if (ParentViewManager != null)
            {
                DialogUnderlay.UpdateUnderlay(ParentViewManager, true);
            }
        }

        private void Awake()
        {
            if (_viewShowHideHelper == null)
            {
                _viewShowHideHelper = gameObject.GetOrAddComponent<ViewShowHideHelper>();
            }
            
            // This subscription is what makes the hide-begin and hide-end callbacks in this class
            // run.
            SubscribeToViewEvents(this);
        }

        private void OnDestroy()
        {
            UnsubscribeToViewEvents(this);
        }

        #endregion

        #region IDialog

        /// <summary>
        /// DialogUnderlay reads this to decide whether the dialog still counts as open.
        /// </summary>
        public ViewShowHideHelper.ViewState DialogViewState()
        {
            return ShowHideHelper.CurrentState;
        }

        public void Show()
        {
            ShowHideHelper.DoShowView();

            // The underlay update is deferred to a coroutine rather than run inside Show.
            StartCoroutine(ShowInternal());
        }

        public void Hide()
        {
            ShowHideHelper.DoHideView();
        }

        #endregion

        #region Private Methods

        private IEnumerator ShowInternal()
        {
            // Waits one frame, so the update runs after the show has begun.
            yield return null;

            // Needs a parent ViewManager, because UpdateUnderlay calls into it directly.
            DialogUnderlay.UpdateUnderlay(ParentViewManager, false);
        }

        #endregion

        #region IViewHideEndSubscriber

        public void OnViewHideEnd(GameObject view)
        {
            // The order is dismiss on the helper, then unregister from the manager, then destroy
            // the GameObject.
            ShowHideHelper.ViewDismiss();

            if (ParentViewManager != null)
            {
                ParentViewManager.UnmanageView(view);
            }
            Destroy(view);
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

        #region Member Properties

        /// <summary>
        /// Resolved lazily; if no manager is found the field stays null and the lookup repeats on
        /// every access.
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

        /// <summary>
        /// Makes sure a helper exists even when this is used before Awake has run.
        /// </summary>
        private ViewShowHideHelper ShowHideHelper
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
    }
}
