/*
 * Sets the shared static TappableObject.disabled flag while the action runs and clears it to false
 * when the action ends.
 */
using Belsavel.InputHandling;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionDisableTappableObjects : TutorialAction
    {
        public override void OnActionStarted()
        {
            TappableObject.disabled = true;
        }

        public override void OnActionEnded()
        {
            TappableObject.disabled = false;
        }
    }
}
