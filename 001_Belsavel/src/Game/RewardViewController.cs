/*
 * Loads a reward prefab under a parent object, fills its view with the reward's sprite, prefab and
 * text, and destroys it on dismiss. Present passes the view to a load callback, which is the only
 * place the view field is set. Refresh does nothing before that, and AnimateReward needs the view
 * to exist. AnimateReward launches a flying object from the view's source rect and reports
 * completion to the caller.
 */
using UnityEngine;
using System;
using Belsavel.Core;
using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;
using Belsavel.UI;

namespace Belsavel.Game {
	public class RewardViewController : IPoolableViewController {
        private GameObject _parentObject;
		private RewardView _rewardsView;
		private String _prefabName;

        public RewardViewController(GameObject parentObject, String prefabName, IReward reward) {
            _parentObject = parentObject;
            _prefabName = prefabName;
			Reward = reward;
        }

		/// <summary>
		/// The setter is public and the getter private. Setting a reward does not update the view
		/// until Refresh runs.
		/// </summary>
		public IReward Reward { private get; set; }

		public void Present() {
			ShowView();
		}

		public void Refresh() {
			// Skips silently when no reward is set or the prefab has not loaded yet.
			if (Reward != null && _rewardsView != null) {
				_rewardsView.Configure(new RewardViewConfig {
					rewardImageURL = Reward.DisplaySpriteName(),
					rewardPrefabName = Reward.DisplayPrefabName(),
					rewardAmountText = Reward.DisplayText()
				});
			}
		}

		public void Dismiss() {
            if (_rewardsView != null) {
				_rewardsView.Cleanup();
                // Destroys through the loader with the prefab name used to instantiate. Clearing
                // the field afterwards makes a second Dismiss do nothing.
                PrefabLoader.DestroyObject(_rewardsView.gameObject, _prefabName);
                _rewardsView = null;
            }
        }

		private void ShowView() {
            PrefabLoader.InstantiateOnObject(_parentObject, _prefabName, obj => {
				_rewardsView = obj.GetComponent<RewardView>();
                Refresh();
            });
        }

		public void AnimateReward(Action callback) {
			IReward reward = Reward;
			RectTransform rootView = _rewardsView.SourceRectTransform;

			IFlyingObjectConfig config = FlyingObjectConfigFactoryManager.GetFactory().MakeConfig(reward, rootView);
			config.prefabName = "HUDFlyingObject";
			// The wrapper lets callers pass a null callback while the flying object still gets a
			// non-null completion.
			config.completionCallback = () => {
				if (callback != null) {
					callback();
				}
			};
			FlyingObjectViewController.Present(new FlyingObjectViewController(config));
		}
	}
}
