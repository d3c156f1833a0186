/*
 * Disables interactive rewards through the static InteractiveReward calls for the action's
 * lifetime and enables them again on end, without saving their earlier state.
 */
using Belsavel.Rewards;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionHideInteractiveRewards : TutorialAction
    {
        public override void OnActionStarted()
        {
            InteractiveReward.DisableInteractiveRewards();
        }

        public override void OnActionEnded()
        {
            InteractiveReward.EnableInteractiveRewards();
        }
    }
}
