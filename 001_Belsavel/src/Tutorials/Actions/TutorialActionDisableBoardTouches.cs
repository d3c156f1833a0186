/*
 * Blocks touches to the board for the action's duration by presenting a TouchEatingViewController
 * of type BelowUI, with 0.0f and null arguments, and dismisses it at the end. The action counts as
 * loaded only once that view reports it is shown, and the controller exists only after
 * OnActionStarted.
 */
using Belsavel.UI;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionDisableBoardTouches : TutorialAction
    {
        private TouchEatingViewController _touchEatingViewController;

        public override void OnActionStarted()
        {
            _touchEatingViewController = new TouchEatingViewController(
                TouchEatingViewController.Type.BelowUI,
                0.0f,
                null);
            TouchEatingViewController.Present(_touchEatingViewController);
        }

        public override void OnActionEnded()
        {
            _touchEatingViewController.Dismiss();
        }

        public override bool IsFinishedLoading()
        {
            return _touchEatingViewController.IsViewShown;
        }
    }
}
