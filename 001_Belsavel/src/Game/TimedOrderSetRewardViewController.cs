using System.Collections.Generic;
using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.Rewards;
using Belsavel.UI;

namespace Belsavel.Game {
    /// <summary>
    /// Reward dialog for a finished delivery set: splits the earned currency into balloon rewards
    /// and reports back to the order-set delegate once every balloon is collected.
    /// </summary>
    public class TimedOrderSetRewardViewController : ITimedOrderSetRewardItemViewControllerDelegate, ITimedOrderSetRewardViewDelegate, IViewControllerPoolDelegate<TimedOrderSetRewardItemViewController>, IViewEventSubscriber, IViewDismissSubscriber
    {
        private const string kBoardwalkDeliveryCompleted = "boardwalkDeliveryCompleted";

        private TimedOrderSetRewardView _view;
        private ITimedOrderSetViewDelegate _timedOrderSetDelegate;
        private ViewControllerPool<TimedOrderSetRewardItemViewController> _rewardViewControllerPool;
        private List<IReward> _rewards;
        private int _rewardsToCollect;
        private int _rewardsTotalAmount;

        public TimedOrderSetRewardViewController(List<IReward> rewards, ITimedOrderSetViewDelegate timedOrderSetDelegate) {
            _timedOrderSetDelegate = timedOrderSetDelegate;
            _rewards = ProcessRewards(rewards);
            _rewardViewControllerPool = new ViewControllerPool<TimedOrderSetRewardItemViewController>(this);
        }

        public static void Present(TimedOrderSetRewardViewController controller, ViewPresentation type) {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }


        /// <summary>
        /// The screen snapshot is taken before the dialog is created. The SnapshotRemovalBehavior
        /// added below depends on it.
        /// </summary>
        private void ShowView() {
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
            ViewManagerRegistry.MainViewManager.Create<Dialog>(
                "BoardwalkRewardDialog",
                (dialog) => {
                    Singleton<HUDStack>.Instance.Push(HUDStack.State.BoardwalkReward);

                    _view = dialog.GetComponent<TimedOrderSetRewardView>();
                    _view.Configure(this);
                
                    dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                    dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                    dialog.SubscribeToViewEvents(this);
                    dialog.Show();
                });

            Singleton<AudioController>.Instance.PlaySFXForAction(kBoardwalkDeliveryCompleted, 1);
        }

        /// <summary>
        /// Clears _view once hidden, so a second close press does nothing.
        /// </summary>
        private void Dismiss() {
            if (_view != null) {
                _view.GetComponent<Dialog>().Hide();
                _view = null;
            }
        }

        /// <summary>
        /// Undoes what ShowView set up: the HUD state, the queued presentation and the event
        /// subscription.
        /// </summary>
        public void OnViewDismiss(UnityEngine.GameObject view) {
            Singleton<HUDStack>.Instance.Remove(HUDStack.State.BoardwalkReward);

            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }

        public void PresentRewardCells() {
            _rewardViewControllerPool.Refresh();
        }

        public void OnClosePressed() {
            Dismiss();
        }

        public void GoToLandmarks() {
            Dismiss();
            
            // Focus on LANDMARKS category.
            AppCategoryId categoryId = new AppCategoryId(15, -1);
            GameActionHighlightCategoryInMarket highlightFeatureAction = new GameActionHighlightCategoryInMarket(categoryId);
            highlightFeatureAction.Execute();
        }

        public int TicketsEarned() {
            return _rewardsTotalAmount;
        }

        /// <summary>
        /// Counts down every collection, empty or not. The animation and post-collect state fire
        /// once the count reaches zero.
        /// </summary>
        public void RewardCollected(bool emptyReward) {
            _rewardsToCollect--;

            if (_rewardsToCollect <= 0) {
                _timedOrderSetDelegate.TriggerRewardAnimation();
                _view.ShowPostCollectState();
            }
        }

        public TimedOrderSetRewardItemViewController MakePoolableViewController(int index) {
            return new TimedOrderSetRewardItemViewController(GetItemViewConfig(index));
        }

        public void ConfigurePoolableViewController(TimedOrderSetRewardItemViewController controller, int index) {
            controller.Configure(GetItemViewConfig(index));
        }

        public int PoolCount { get { return _rewards.Count; } }

        /// <summary>
        /// Each item gets its own random balloon color. This runs on both create and reconfigure,
        /// so a reused cell may change color.
        /// </summary>
        private TimedOrderSetRewardItemViewControllerConfig GetItemViewConfig(int index) {
            var config = new TimedOrderSetRewardItemViewControllerConfig {
                ParentObject = _view.GetRewardContainer(index),
                Reward       = _rewards[index],
                BalloonColor = _view.GetRandomColor(),
                Delegate     = this
            };
            return config;
        }

        /// <summary>
        /// Splits the first combined currency reward into NumberOfBalloons shares, each floored to
        /// a whole amount, and adds the rounding remainder to the largest share. Example: 100 at
        /// 0.33, 0.33, 0.34 gives 33, 33, 34; the remainder of 0 adds nothing.
        /// </summary>
        private List<IReward> ProcessRewards(List<IReward> rewards) {
            List<float> percentDistribution = new List<float>(Singleton<AppTimedOrderSetManager>.Instance.GetRandomBalloonDistribution());
            // Sets the collection counter here, so RewardCollected needs exactly this many calls
            // before the post-collect state shows.
            _rewardsToCollect = Singleton<AppTimedOrderSetManager>.Instance.NumberOfBalloons;
            
            List<IReward> balloonRewards = new List<IReward>();

            var combineRewards = rewards.CombineRewards<IReward>();
            long dividedAmount = 0;
            int currentDominantIndex = -1;
            
            CurrencyReward reward = combineRewards.GetFirst() as CurrencyReward;
            _rewardsTotalAmount = reward.Count();

            for (int i = 0; i < _rewardsToCollect; ++i) {
                // Pick a number between the number of percentages left to get one randomly.
                int randomPercentIndex = UnityEngine.Random.Range(0, percentDistribution.Count);
                float percentSize = percentDistribution[randomPercentIndex];
                percentDistribution.RemoveAt(randomPercentIndex);
                
                // Get the amount!                 
                long currentRewardAmount = (long)UnityEngine.Mathf.Floor(reward.Amount * percentSize);
                dividedAmount += currentRewardAmount;
                balloonRewards.Add(new CurrencyReward(reward.CurrencyId, currentRewardAmount));
                
                // A strict greater-than keeps the earliest balloon on a tie, so the remainder
                // always goes to one balloon.
                if (currentDominantIndex == -1 || currentRewardAmount > balloonRewards[currentDominantIndex].Count()) {
                    currentDominantIndex = balloonRewards.Count - 1;
                }
            }

            // The remainder comes from flooring, so it is only positive when the shares sum to 1
            // or less. A negative value is left untouched.
            var remainderBucket = (_rewardsTotalAmount - dividedAmount);
            if (remainderBucket > 0) {
                balloonRewards[currentDominantIndex] = balloonRewards[currentDominantIndex].
                                                       Add(new CurrencyReward(reward.CurrencyId, remainderBucket));
            }
            
            reward.RemoveFromDisplayValue();
            return balloonRewards;
        }
    }
}
