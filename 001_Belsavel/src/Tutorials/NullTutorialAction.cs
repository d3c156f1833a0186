/*
 * A do-nothing ITutorialAction: it starts and ends without effect, counts as loaded and exit-ready
 * at once, and has zero delay and no revert on end.
 */
namespace Belsavel.Tutorials
{
    public class NullTutorialAction : ITutorialAction
    {
        public bool RevertsOnEnded
        {
            get { return false; }
        }

        public int DelayMs
        {
            get { return 0; }
        }

        public void OnActionStarted()
        {
        }

        public void OnActionEnded()
        {
        }

        public bool IsExitConditionMet()
        {
            return true;
        }

        public bool IsFinishedLoading()
        {
            return true;
        }

        public void LoadFromMessage(TutorialActionMessage message)
        {
        }
    }
}
