/*
 * Shows one reward balloon and pays out its reward when popped. Present loads the balloon prefab
 * under the configured parent, and the load callback calls Refresh, which passes the reward's
 * sprite, amount, colour and empty flag to the view, with this controller as the view's delegate.
 * AnimateReward launches a flying object for a non-empty reward from the balloon's position, then
 * reports the collection to the config's delegate. Configure only replaces the config; the view
 * shows the new values only after the next Refresh. Dismiss cancels a pending load and destroys
 * the view if it exists.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;
using Belsavel.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// One reward balloon of the timed order set reward dialog. Popping it flies its reward to the
    /// HUD, which counts it when it lands, and tells the dialog it was collected.
    /// </summary>
    public class TimedOrderSetRewardItemViewController : IPoolableViewController, ITimedOrderSetRewardItemViewDelegate
    {
        private const string kPrefabName = "BoardwalkRewardBalloon";

        private TimedOrderSetRewardItemViewControllerConfig _config;
        private TimedOrderSetRewardItemView _view;
        /// <summary>
        /// Starts as the null request so Dismiss can call Cancel even before Present has run.
        /// </summary>
        private IPrefabLoadRequest _prefabLoadRequest = NullPrefabLoadRequest.Instance;

        public TimedOrderSetRewardItemViewController(TimedOrderSetRewardItemViewControllerConfig config)
        {
            _config = config;
        }

        private bool IsEmpty
        {
            // A missing reward counts as empty, and so does a reward whose count is zero or
            // negative.
            get { return _config.Reward == null || _config.Reward.Count() <= 0; }
        }

        public void Configure(TimedOrderSetRewardItemViewControllerConfig config)
        {
            _config = config;
        }

        public void Present()
        {
            _prefabLoadRequest = PrefabLoader.InstantiateOnObject(_config.ParentObject, kPrefabName, obj =>
            {
                _view = obj.GetComponent<TimedOrderSetRewardItemView>();
                Refresh();
            });
        }

        public void Refresh()
        {
            // A Refresh before the prefab has loaded does nothing, because the load callback in
            // Present calls Refresh again.
            if (_view == null)
            {
                return;
            }

            _view.Configure(new TimedOrderSetRewardItemViewConfig
            {
                RewardImage = IsEmpty ? string.Empty : _config.Reward.DisplaySpriteName(),
                RewardAmount = IsEmpty ? 0 : _config.Reward.Count(),
                BalloonColor = _config.BalloonColor,
                IsEmpty = IsEmpty,
                Delegate = this
            });
        }

        public void Dismiss()
        {
            _prefabLoadRequest.Cancel();
            if (_view != null)
            {
                PrefabLoader.DestroyObject(_view.gameObject, kPrefabName);
                _view = null;
            }
        }

        public void AnimateReward()
        {
            bool emptyReward = IsEmpty;
            if (!emptyReward)
            {
                IReward reward = _config.Reward;
                // The view must already be loaded, because the flight starts from the balloon's
                // RectTransform.
                IFlyingObjectConfig config = FlyingObjectConfigFactoryManager.GetFactory().MakeConfig(reward, _view.transform as RectTransform);
                // The reward is added to the displayed value only when the flight lands, not when
                // the balloon is popped.
                config.completionCallback = () =>
                {
                    reward.AddToDisplayValue();
                };
                FlyingObjectViewController.Present(new FlyingObjectViewController(config));
            }

            // The delegate is called at once, without waiting for the flight, and is called for
            // empty balloons too, with true.
            _config.Delegate.RewardCollected(emptyReward);
        }
    }
}
