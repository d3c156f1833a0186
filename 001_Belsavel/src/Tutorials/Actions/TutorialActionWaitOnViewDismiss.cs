/*
 * Waits until every view found through the message's game-object info has been dismissed. The
 * start hook subscribes to the dismiss event of each ViewShowHideHelper and keeps the helper in
 * _subscribedViews. Each dismissal unsubscribes and removes its helper, and the exit condition
 * turns true once the list is empty. The end hook unsubscribes any helpers still listed.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionWaitOnViewDismiss : TutorialAction, IViewEventSubscriber, IViewDismissSubscriber
    {
        private TutorialActionGameObjectInfo _gameObjectInfo;
        private bool _viewsDismissed;

        private List<ViewShowHideHelper> _subscribedViews;

        public override void OnActionStarted()
        {
            // The flag is reset on each start; if no helpers are found, the UpdateActionStatus
            // call below sets it true at once.
            _viewsDismissed = false;
            _subscribedViews = new List<ViewShowHideHelper>();
            foreach(var component in _gameObjectInfo.GetComponentList<ViewShowHideHelper>())
            {
                var viewShowHideHelper = component as ViewShowHideHelper;
                if (viewShowHideHelper == null)
                {
                    continue;
                }
                // The cast to IViewDismissSubscriber selects which Subscribe overload is called.
                viewShowHideHelper.Subscribe((IViewDismissSubscriber) this);
                _subscribedViews.Add(viewShowHideHelper);
            }

            UpdateActionStatus();
        }

        public override void OnActionEnded()
        {
            for(var i = 0; i < _subscribedViews.Count; i++)
            {
                _subscribedViews[i].Unsubscribe(this);
            }
            _subscribedViews.Clear();
            // After every remaining helper is unsubscribed, the list is dropped.
            _subscribedViews = null;
        }

        public override bool IsExitConditionMet()
        {
            return _viewsDismissed;
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _gameObjectInfo = new TutorialActionGameObjectInfo(message);

            base.LoadFromMessage(message);
        }

        // UI Events
        #region IViewEventSubscriber

        public void OnViewDismiss(GameObject view)
        {
            var viewShowHideHelper = view.GetComponent<ViewShowHideHelper>();
            if (viewShowHideHelper != null)
            {
                viewShowHideHelper.Unsubscribe(this);
                // Removing a helper that is not in the list only returns false, so a dismissal for
                // an unlisted view still reaches the status check.
                _subscribedViews.Remove(viewShowHideHelper);
            }
            UpdateActionStatus();
        }

        #endregion

        /// <summary>
        /// This method only moves the flag to true; it never clears it.
        /// </summary>
        private void UpdateActionStatus()
        {
            if (_subscribedViews.IsEmpty())
            {
                _viewsDismissed = true;
            }
        }
    }
}
