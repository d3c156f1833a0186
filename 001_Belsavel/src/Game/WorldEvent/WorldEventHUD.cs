/*
 * Shows a world event's HUD badge and relays its animated hidden state. WorldEventHUDContainer
 * re-broadcasts the serialized _hidden flag to subscribers every time animation properties are
 * applied. WorldEventHUDView fills the badge from a data source: background, item icon, countdown,
 * reward image and progress bar. It sends button presses and countdown expiry to a delegate.
 * Configure stores both references and refreshes at once, so it must run before Refresh or the
 * button handler. Awake and OnDestroy pair up to publish the item icon's rect under a fixed
 * registry key for as long as the view exists.
 */
#pragma warning disable 109
using UnityEngine;
using UnityEngine.UI;
using System;
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.Items;

namespace Belsavel.Game.WorldEvent {
    public class WorldEventHUDContainer : MonoBehaviour {
        /// <summary>
        /// Serialized so an animation can drive it; it is only read when animation properties are
        /// applied.
        /// </summary>
        [SerializeField]
        bool _hidden = false;

        /// <summary>
        /// Starts as an empty lambda so it can be invoked with no null check even when nobody has
        /// subscribed.
        /// </summary>
        System.Action<bool> _hudStackStateWillHideEventHUD = (hidden) => { };
        public event System.Action<bool> HUDStackStateWillHideEventHUD {
	        add {
		        _hudStackStateWillHideEventHUD += value;
	        }
	        remove {
		        _hudStackStateWillHideEventHUD -= value;
	        }
        }

        /// <summary>
        /// Unity message sent after animation has applied property values, so subscribers can get
        /// the same value many times in a row.
        /// </summary>
        void OnDidApplyAnimationProperties() {
            _hudStackStateWillHideEventHUD(_hidden);
        }
    }

    public class WorldEventHUDView : MonoBehaviour, IConfigurable<WorldEventHUDViewConfig> {
        const string kAnimatorStateHidden = "Hidden";
        const string kAnimatorStateHiddenByShop = "HiddenByShop";
        private IWorldEventHUDViewDelegate _delegate;
        private IWorldEventHUDViewDataSource _dataSource;
        
        [SerializeField]
        private UI3DImage _rewardImage;

        [SerializeField]
        private Image _itemImage;

        [SerializeField]
        private Image _backgroundImage;

        [SerializeField]
        private Slider _slider;

        [SerializeField]
        private FontController _progressBarLabel;

		[SerializeField]
		private CountdownLabel _countdownLabel;
		
		[SerializeField]
		private GameObject _grandPrizeTagContainer;

		[SerializeField]
		private Animator _animator;

		/// <summary>
		/// Assigning these public fields directly leaves the animator unchanged; only the IsHidden
		/// and IsHiddenByShop setters keep the animator parameters in step.
		/// </summary>
		public bool _isHidden;
		public bool _isHiddenByShop;

		public bool IsHidden {
			get { return _isHidden; }
			set {
				_isHidden = value;
				_animator.SetBool( kAnimatorStateHidden, _isHidden );
			}
		}

		public bool IsHiddenByShop {
			get { return _isHiddenByShop; }
			set {
				_isHiddenByShop = value;
				_animator.SetBool( kAnimatorStateHiddenByShop, _isHiddenByShop );
			}
		}

        void Awake() {
            // Other code can fetch the item icon's rect by this key while the view exists;
            // OnDestroy removes the same key and rect.
            Registry<RectTransform>.Instance.Register("HUD_EVENT_ITEM_ICON", _itemImage.rectTransform);
        }

        void OnDestroy() {
            Registry<RectTransform>.Instance.Unregister("HUD_EVENT_ITEM_ICON", _itemImage.rectTransform);
        }

        public void Configure(WorldEventHUDViewConfig config) {
            _delegate = config.Delegate;
            _dataSource = config.DataSource;
            // Refreshes at once, so the view shows the data source's values as soon as it is
            // configured.
            Refresh();
        }

        public void Cleanup() {
            _rewardImage.Cleanup();
        }

        public void Refresh() {
            _backgroundImage.AsyncLoadSprite(_dataSource.BackgroundImageName);
            _itemImage.AsyncLoadSprite(_dataSource.ItemImageName);
            // When the countdown reaches zero, HandleCountdownComplete asks the delegate to
            // dismiss.
            _countdownLabel.SetupCountdown(_dataSource.TimeRemaining, TimeUtils.FormatTwoDigitDHMSCappedCountdownString, null, HandleCountdownComplete);
            RefreshReward();
            RefreshUserCount();
        }

        public void RefreshUserCount() {
            // The label shows the raw counts, e.g. current 30 and threshold 120 give "30/120".
            _progressBarLabel.text = string.Format("{0}/{1}", _dataSource.CurrentValue, _dataSource.ThresholdValue);
            // Float division gives the fill fraction, e.g. 30/120 = 0.25. A threshold of zero
            // gives Infinity, or NaN when both are zero.
            _slider.value = (float)_dataSource.CurrentValue/(float)_dataSource.ThresholdValue;
        }

        public void RefreshReward() {
 			_rewardImage.Setup(_dataSource.RewardPrefab, _dataSource.RewardImageName);
 			// The grand prize tag is shown only when the data source marks this reward as the
 			// grand prize.
 			_grandPrizeTagContainer.SetActive( _dataSource.RewardIsGrandPrize );
        }

        void HandleCountdownComplete() {
            _delegate.Dismiss();
        }

        public void OnButtonPressed() {
            _delegate.HandleButtonPressed();
        }
    }
}
