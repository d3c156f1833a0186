/*
 * Stops the change event controller from updating its offline cache while the step runs.
 * OnActionStarted saves the current mode and switches to NeverUpdate, and OnActionEnded puts the
 * saved mode back, so the two calls must come in pairs.
 */
using Belsavel.Core.ChangeEvents;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionDisableChangeEventCache : TutorialAction
    {
        private ChangeEventController.OfflineCacheUpdateMode _originalMode;

        public override void OnActionStarted()
        {
            _originalMode = ChangeEventController.Instance.offlineCacheUpdateMode;
            ChangeEventController.Instance.offlineCacheUpdateMode =
                                            ChangeEventController.OfflineCacheUpdateMode.NeverUpdate;
        }
        
        public override void OnActionEnded()
        {
            ChangeEventController.Instance.offlineCacheUpdateMode = _originalMode;
        }
    }
}
