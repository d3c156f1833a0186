/*
 * Blocks touch input by adding a NullTouchValidator to TouchInput's validator list on start and
 * removing that same instance on end. The validator is obtained through GetOrAddComponent on
 * TouchInput's own GameObject.
 */
using Belsavel.Core;
using Belsavel.InputHandling;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionDisableTouchInput : TutorialAction
    {
        private NullTouchValidator _nullTouchValidator;

        public override void OnActionStarted()
        {
            _nullTouchValidator = TouchInput.Instance.gameObject.GetOrAddComponent<NullTouchValidator>();
            TouchInput.Instance.touchValidators.Add(_nullTouchValidator);
        }

        public override void OnActionEnded()
        {
            TouchInput.Instance.touchValidators.Remove(_nullTouchValidator);
        }
    }
}
