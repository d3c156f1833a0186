/*
 * Calls CTABehaviour.DisableCTAs when the action starts and CTABehaviour.EnableCTAs when it ends;
 * no earlier state is saved.
 */
using Belsavel.CellBoard;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionHideCTAs : TutorialAction
    {
        public override void OnActionStarted()
        {
            CTABehaviour.DisableCTAs();
        }

        public override void OnActionEnded()
        {
            CTABehaviour.EnableCTAs();
        }
    }
}
