/*
 * Configure sets the balloon's colour and either shows a reward's image and amount or hides the
 * reward container for an empty balloon. It also resets the popped flag, so a reused view can pop
 * again. The first press after Configure asks the delegate to animate the reward; later presses do
 * nothing.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// A balloon holding one reward of the timed order set, or nothing; tapping it pops it once.
    /// </summary>
    public class TimedOrderSetRewardItemView : MonoBehaviour, IConfigurable<TimedOrderSetRewardItemViewConfig>
    {
        [SerializeField] private Image _balloonImage;
        [SerializeField] private Image _rewardImage;
        [SerializeField] private FontController _rewardAmountLabel;
        [SerializeField] private GameObject _rewardContainer;

        private ITimedOrderSetRewardItemViewDelegate _delegate;
        private bool _popped;

        public void Configure(TimedOrderSetRewardItemViewConfig config)
        {
            _delegate = config.Delegate;
            _popped = false;

            _balloonImage.color = config.BalloonColor;
            // An empty balloon keeps whatever image and amount were set before; they are only
            // hidden.
            _rewardContainer.SetActive(!config.IsEmpty);
            if (!config.IsEmpty)
            {
                _rewardImage.AsyncLoadSprite(config.RewardImage);
                // The "n0" format adds group separators and no decimals in the current culture, so
                // 12500 reads as 12,500 in English.
                _rewardAmountLabel.text = config.RewardAmount.ToString("n0");
            }
        }

        public void OnBalloonPressed()
        {
            // Guards against repeat taps, so the delegate is asked to animate only once per
            // Configure.
            if (_popped)
            {
                return;
            }
            _popped = true;
            _delegate.AnimateReward();
        }
    }
}
