/*
 * Shows the spotlight dim view for the step when at least one spotlight is registered, for example
 * by the add-spotlight step, and dismisses it at the end.
 */
using Belsavel.Core;
using Belsavel.Spotlight;
using Belsavel.UI.Spotlight;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionSpotlightPresent : TutorialAction
    {
        private ISpotlightViewController _viewController;
        
        public override void OnActionStarted()
        {
            if (SpotlightManagerFactory.GetManager().CurrentSpotlightCount == 0)
            {
                // no need to show dim overlay if there are no spotlights
                return;
            }
            _viewController = SpotlightManagerFactory.GetManager().SpotlightViewController;
            _viewController.Present();
        }
        
        public override void OnActionEnded()
        {
            if (_viewController == null)
            {
                return;
            }
            
            _viewController.Dismiss();
        }
        
        /// <summary>
        /// With no view presented, the base answer of true is used; otherwise the step counts as
        /// loaded only once the view reports it is shown.
        /// </summary>
        public override bool IsFinishedLoading()
        {
            if (_viewController == null)
            {
                return base.IsFinishedLoading();
            }
            
            return _viewController.IsViewShown;
        }
    }
}
