/*
 * Pauses background view presentation in ViewPresentationManager while the action runs and resumes
 * it when the action ends.
 */
using Belsavel.UI;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionPauseBackgroundDialogs : TutorialAction
    {
        public override void OnActionStarted()
        {
            ViewPresentationManager.Instance.PauseBackgroundViewPresentation();
        }

        public override void OnActionEnded()
        {
            ViewPresentationManager.Instance.ResumeBackgroundViewPresentation();
        }
    }
}
