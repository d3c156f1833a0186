/*
 * Clears the static TappableObject.disabled flag while the action runs. The previous value is
 * stored in _originalDisabledState, so ending restores it, which leaves any earlier disabling in
 * place.
 */
using Belsavel.InputHandling;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionEnableTappableObjects : TutorialAction
    {
        private bool _originalDisabledState;

        public override void OnActionStarted()
        {
            _originalDisabledState = TappableObject.disabled;
            TappableObject.disabled = false;
        }

        public override void OnActionEnded()
        {
            TappableObject.disabled = _originalDisabledState;
        }
    }
}
