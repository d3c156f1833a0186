/*
 * Runs a general view whose show and hide go through a ViewShowHideHelper and that is kept for
 * reuse instead of destroyed. Awake makes sure a helper exists and subscribes this component;
 * OnDestroy unsubscribes. When the helper reports that a hide has ended, the view is dismissed and
 * stored in the parent ViewManager's reuse store under its GameObject name.
 */
using Belsavel.Core;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Belsavel.UI
{
    public class ReusableView : MonoBehaviour, IViewEventSubscriber, IViewHideEndSubscriber
    {
        #region Member Variables
        
        /// <summary>
        /// Can be assigned in the inspector; Awake finds or adds the component if it is left empty.
        /// </summary>
        [SerializeField]
        private ViewShowHideHelper _viewShowHideHelper;

        /// <summary>
        /// Cached by ParentViewManager on the first successful lookup.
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
            
            // This subscription is what makes OnViewHideEnd run.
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
        /// Called by the helper once a hide finishes.
        /// </summary>
        public void OnViewHideEnd(GameObject view)
        {
            ShowHideHelper.ViewDismiss();
            // UnmanageView is not called before storing. The reuse key is the view's name, and a
            // parent ViewManager must exist.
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
        
        #region Member Properties

        /// <summary>
        /// Returns null without an ancestor manager and repeats the lookup on each access.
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
        /// Finds or adds the helper, so it works even before Awake.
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
