/*
 * Runs a popup whose show and hide go through a ViewShowHideHelper, without the underlay handling
 * that Dialog does. Awake makes sure a helper exists and subscribes this component to it;
 * OnDestroy unsubscribes. When the helper reports that a hide has ended, the view is dismissed,
 * removed from the parent ViewManager if there is one, and destroyed, so a popup instance is not
 * reused after it hides.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
    public class Popup : MonoBehaviour, IViewEventSubscriber, IViewHideEndSubscriber
    {
        #region Member Variables

        /// <summary>
        /// Can be set in the inspector; Awake fills it in if it is empty.
        /// </summary>
        [SerializeField]
        private ViewShowHideHelper _viewShowHideHelper;

        /// <summary>
        /// Cached by ParentViewManager once a manager is found.
        /// </summary>
        private ViewManager _parentViewManager;

        #endregion

        #region UnityEngine Methods

        private void Awake()
        {
            if (_viewShowHideHelper == null)
            {
                _viewShowHideHelper = gameObject.GetOrAddComponent<ViewShowHideHelper>();
            }
            
            // Subscribing here is what makes OnViewHideEnd run.
            SubscribeToViewEvents(this);
        }

        private void OnDestroy()
        {
            UnsubscribeToViewEvents(this);
        }

        #endregion

        #region IPopup

        public void Show()
        {
            ShowHideHelper.DoShowView();
        }

        public void Hide()
        {
            ShowHideHelper.DoHideView();
        }

        #endregion

        #region IViewHideEndSubscriber

        /// <summary>
        /// Called by the helper after a hide finishes. It destroys the view passed in, after
        /// dismissing it and removing it from the manager.
        /// </summary>
        public void OnViewHideEnd(GameObject view)
        {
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
        /// Returns null when there is no ancestor manager, and then looks again on the next access.
        /// </summary>
        private ViewManager ParentViewManager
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
        /// Finds or adds the helper on demand, so it works even before Awake.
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
