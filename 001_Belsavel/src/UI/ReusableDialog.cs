/*
 * Follows the same show, hide and underlay flow as Dialog. When a hide ends, the view is
 * dismissed, removed from the parent ViewManager and handed back to that manager's reuse store
 * under its GameObject name, rather than destroyed. Show starts the helper's show and updates the
 * underlay one frame later. The start of a hide also updates the underlay. The component
 * subscribes itself to the helper in Awake and unsubscribes in OnDestroy.
 */
using System.Collections;
using Belsavel.Core;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Belsavel.UI
{
    // To get an UnderLay on top of the first dialog, add a DialogUnderlay to the ViewManager where you instantiate.

    // This is a reusable dialog, otherwise identical to Dialog.cs.
    public class ReusableDialog : MonoBehaviour, IDialog, IViewEventSubscriber, IViewHideBeginSubscriber, IViewHideEndSubscriber
    {
        #region Member Variables

        /// <summary>
        /// Can be assigned in the inspector; Awake finds or adds it if it is left empty.
        /// </summary>
        [SerializeField]
        private ViewShowHideHelper _viewShowHideHelper;

        /// <summary>
        /// Cached lazily by ParentViewManager.
        /// </summary>
        private ViewManager _parentViewManager;

        #endregion

        #region UnityEngine Methods

        void IViewHideBeginSubscriber.OnViewHideBegin(GameObject view)
        {
            // Needs a parent ViewManager, because UpdateUnderlay uses it directly; a dialog that
            // is hiding is left out of the underlay's choice.
            DialogUnderlay.UpdateUnderlay(ParentViewManager, true);
        }

        private void Awake()
        {
            if (_viewShowHideHelper == null)
            {
                _viewShowHideHelper = gameObject.GetOrAddComponent<ViewShowHideHelper>();
            }
            
            // The subscription makes both hide callbacks in this class run.
            SubscribeToViewEvents(this);
        }

        private void OnDestroy()
        {
            UnsubscribeToViewEvents(this);
        }

        #endregion

        #region IDialog

        public ViewShowHideHelper.ViewState DialogViewState()
        {
            // DialogUnderlay uses this state to filter out dialogs that are closing or closed.
            return ShowHideHelper.CurrentState;
        }

        public void Show()
        {
            ShowHideHelper.DoShowView();

            // The underlay update runs in a coroutine, one frame after the show starts.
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
            // Waits one frame so the update happens after the show has begun.
            yield return null;

            DialogUnderlay.UpdateUnderlay(ParentViewManager, false);
        }

        #endregion

        #region IViewHideEndSubscriber

        public void OnViewHideEnd(GameObject view)
        {
            // The helper is dismissed before the view is removed and stored.
            ShowHideHelper.ViewDismiss();
            ParentViewManager.UnmanageView(view);
            // The reuse key is the GameObject's name, so instances with the same name share a key.
            // A parent ViewManager is required here.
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
        /// Lazily resolved; stays null and is looked up again on each access while no manager is
        /// found.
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
        /// Makes sure a helper exists even if something is called before Awake.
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
