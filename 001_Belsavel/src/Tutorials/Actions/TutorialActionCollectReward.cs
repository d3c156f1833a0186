/*
 * Asks the interactive reward manager to collect all its rewards when the step starts; ending the
 * step undoes nothing.
 */
using Belsavel.Rewards;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionCollectReward : TutorialAction
    {
        public override void OnActionStarted()
        {
            InteractiveRewardManager.Instance.CollectAllInteractiveRewards();            
        }
        
        public override void OnActionEnded()
        {
        }
    }
}
