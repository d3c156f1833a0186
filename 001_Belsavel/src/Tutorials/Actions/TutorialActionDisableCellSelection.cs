/*
 * Disables the SelectionManager component and clears any current selection when the action starts.
 * The component is re-enabled when the action ends, but nothing is reselected.
 */
using Belsavel.InputHandling;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionDisableCellSelection : TutorialAction
    {
        public override void OnActionStarted()
        {
            SelectionManager.Instance.enabled = false;
            SelectionManager.Instance.Deselect();
        }

        public override void OnActionEnded()
        {
            SelectionManager.Instance.enabled = true;
        }
    }
}
