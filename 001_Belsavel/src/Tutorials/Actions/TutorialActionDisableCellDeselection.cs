/*
 * Blocks deselection on the SelectionManager while the action runs. When the action ends,
 * deselection is set to true regardless of its earlier value.
 */
using Belsavel.InputHandling;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionDisableCellDeselection : TutorialAction
    {
        public override void OnActionStarted()
        {
            SelectionManager.Instance.deselectionEnabled = false;
        }

        public override void OnActionEnded()
        {
            SelectionManager.Instance.deselectionEnabled = true;
        }
    }
}
