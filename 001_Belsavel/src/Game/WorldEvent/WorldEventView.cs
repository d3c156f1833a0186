/*
 * Displays the full world event dialog: header, countdown, progress slider, extra-resource
 * purchase panel and grand prize panel. All values come from IWorldEventViewDataSource, and button
 * presses and countdown expiry go to IWorldEventViewDelegate. Configure only stores the two
 * references; Refresh fills every section, and the RefreshSlider, RefreshExtraResource and
 * RefreshGrandPrize methods can also be called alone. An animated slider change runs a one-shot
 * tween and then raises OnSliderAnimationComplete so the controller can act. Awake subscribes the
 * view to its own show/hide helper, so OnViewDismiss releases the grand prize 3D image whenever
 * the dialog is dismissed.
 */
#pragma warning disable 109
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using GameContext = Belsavel.Core.GameContext;
using Belsavel.UI;
using System;
using Belsavel.Currency;

namespace Belsavel.Game.WorldEvent {
	public class WorldEventView : MonoBehaviour, IConfigurable<WorldEventViewConfig>, IViewEventSubscriber, IViewDismissSubscriber {
		private IWorldEventViewDelegate _delegate;
		private IWorldEventViewDataSource _dataSource;
		
		[SerializeField]
		[Header("Misc")]
		private Image _backgroundImage;
        
		[SerializeField]
        private GameObject _progressRewardsContainer;

		
		[SerializeField]
		[Header("Header")]
		private Image _headerImage;
		
		[SerializeField]
		private FontController _headerLabel;
		
		[SerializeField]
		private CountdownLabel _countdownLabel;
		
		[SerializeField]
		[Header("Slider")]
		private Slider _slider;

		[SerializeField]
		private Image _sliderResourceImage;

        [SerializeField]
        [Header("Extra Resource")]
        private Image _extraResourceImage;

        [SerializeField]
        private FontController _extraResourceCurrentLabel;

        [SerializeField]
        private FontController _extraResourceDescriptionLabel;

        [SerializeField]
        private FontController _extraResourceFavorCostLabel;

        [SerializeField]
        private GameObject _extraResourceBuyContainer;

        [SerializeField]
        private GameObject _extraResourceCompletedContainer;

        [SerializeField]
        [Header("Grand Prize")]
        private UI3DImage _grandPrizeImage;

        [SerializeField]
        private Image _grandPrizeResourceImage;

        [SerializeField]
        private FontController _grandPrizeLabel;

        [SerializeField]
        private FontController _grandPrizeRequiredLabel;

        [SerializeField]
        private FontController _grandPrizeQuantityLabel;

        [SerializeField]
        private GameObject _grandPrizeQuantityContainer;

        [SerializeField]
        private RectTransform _grandPrizeInfoButtonRect;

        [SerializeField]
        private GameObject _grandPrizeNodeObject;
        [SerializeField]
        private GameObject _grandPrizeBuyButtonContainer;
        [SerializeField]
        private FontController _grandPrizeBuyPriceLabel;

        [SerializeField]
        private RectTransform _grandPrizeEarnedContainer;
        [SerializeField]
        private RectTransform _grandPrizeNotEarnedContainer;

        [SerializeField]
        [Header("Animation")]
        TweenController _tweenController;

        [SerializeField]
        TweenSliderValue _sliderTween;

        /// <summary>
        /// An empty lambda by default, so the tween callback can invoke it with no null check.
        /// </summary>
        System.Action _onSliderAnimationComplete = () => { };
        public event System.Action OnSliderAnimationComplete {
	        add {
		        _onSliderAnimationComplete += value;
	        }
	        remove {
		        _onSliderAnimationComplete -= value;
	        }
        }

        public GameObject ProgressRewardsContainer { 
            get { return _progressRewardsContainer; }
        }

        /// <summary>
        /// Tooltips are anchored to whichever grand prize container RefreshGrandPrize made active,
        /// chosen by the same earned test.
        /// </summary>
        public RectTransform GrandPrizeContainerRect {
            get {
                if (_dataSource.IsGrandPrizeEarned) {
                    return _grandPrizeEarnedContainer;
                }
                return _grandPrizeNotEarnedContainer;
            }
        }
        public RectTransform GrandPrizeInfoButtonRect {
            get { return _grandPrizeInfoButtonRect; }
        }

        void Awake() { 
			// GetOrAddComponent makes sure a helper exists before subscribing; OnDestroy
			// unsubscribes from the same helper.
			gameObject.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
		}
		void OnDestroy() { 
			gameObject.GetOrAddComponent<ViewShowHideHelper>().Unsubscribe(this);
		}

		public void Configure(WorldEventViewConfig config) {
			_delegate = config.Delegate;
			_dataSource = config.DataSource;
		}
		
		void AnimateSlider(float targetValue) {
            // The tween starts from the slider's current value, so the bar moves on from what is
            // displayed and does not jump back.
            _sliderTween.Source = _slider.value;
            _sliderTween.Target = targetValue;
            // The callback fires when the one-shot tween finishes and then raises
            // OnSliderAnimationComplete.
            _tweenController.PlayOneShot(() => { _onSliderAnimationComplete(); }, null);
        }

        
		
		public void OnViewDismiss(GameObject view) {
			// Dismissal handler is registered on the view itself so it is always called on dismissal
			_grandPrizeImage.Cleanup();
		}
		
		public void Refresh() {

			_headerImage.AsyncLoadSprite(_dataSource.HeaderImageName);
			_backgroundImage.AsyncLoadSprite(_dataSource.BackgroundImageName);
            _headerLabel.text = _dataSource.HeaderText;
            _countdownLabel.SetupCountdown(_dataSource.TimeRemaining, TimeUtils.FormatTwoDigitDHMSFullCountdownString, null, HandleCountdownComplete);

            // Set without animation, so opening the dialog shows current progress at once and does
            // not tween up to it.
            RefreshSlider(false);
            _sliderResourceImage.AsyncLoadSprite(_dataSource.ResourceImageName);

            RefreshExtraResource();
            RefreshGrandPrize();
		}

        /// <summary>
        /// Defaults to animating. The non-animated path sets the value directly and raises no
        /// completion event.
        /// </summary>
        public void RefreshSlider(bool animate = true) {
            if (animate) {
                AnimateSlider(_dataSource.ProgressPercentage);
            } else {
                _slider.value = _dataSource.ProgressPercentage;
            }
        }

        public void RefreshExtraResource() {
            bool grandPrizeEarned = _dataSource.IsGrandPrizeEarned;
            // Exactly one of the buy and completed containers is active, chosen by whether the
            // grand prize is earned.
            _extraResourceBuyContainer.SetActive(!grandPrizeEarned);
            _extraResourceCompletedContainer.SetActive(grandPrizeEarned);

            // The purchase details are filled only while the panel is visible; once earned, the
            // old label text stays unchanged.
            if (!grandPrizeEarned) {
                _extraResourceImage.AsyncLoadSprite(_dataSource.ResourceImageName);
                _extraResourceCurrentLabel.text = _dataSource.CurrentProgress.ToString();
                // The localized "WORLD_EVENT:BUY_MORE" string is formatted with the quantity a
                // purchase would add.
                _extraResourceDescriptionLabel.text = GameContextModel<GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey("WORLD_EVENT:BUY_MORE", _dataSource.ExtraResourceQuantity);
                _extraResourceFavorCostLabel.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_dataSource.ExtraResourceFavorCost);
            }
        }

        public void RefreshGrandPrize() {
            _grandPrizeResourceImage.AsyncLoadSprite(_dataSource.ResourceImageName);
            _grandPrizeLabel.text = _dataSource.GrandPrizeItemName;
            _grandPrizeRequiredLabel.text = _dataSource.TotalNeeded.ToString();
            bool grandPrizeEarned = _dataSource.IsGrandPrizeEarned;

            // The earned node and earned container are shown together, and the not-earned
            // container is shown in their place otherwise.
            _grandPrizeNodeObject.SetActive(grandPrizeEarned);
            _grandPrizeEarnedContainer.gameObject.SetActive(grandPrizeEarned);
            _grandPrizeNotEarnedContainer.gameObject.SetActive(!grandPrizeEarned);
            bool grandPrizePurchasable = _dataSource.IsGrandPrizePurchasable;
            _grandPrizeBuyButtonContainer.SetActive(grandPrizePurchasable);

            // The price label is only updated while the buy button is shown.
            if (grandPrizePurchasable) {
                _grandPrizeBuyPriceLabel.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_dataSource.GrandPrizeFavorCost);
            }

            int quantity = _dataSource.GrandPrizeQuantity;
            // The quantity badge is shown only for more than one item; "n0" adds the current
            // culture's group separators, e.g. 1500 becomes "x1,500" under an English culture.
            _grandPrizeQuantityContainer.SetActive(quantity > 1);
            if (quantity > 1) {
                _grandPrizeQuantityLabel.text = string.Format("x{0}", quantity.ToString("n0"));
            }

            // Uses both a prefab name and a sprite name; Cleanup in OnViewDismiss releases what
            // this sets up.
            _grandPrizeImage.Setup(_dataSource.GrandPrizePrefabName, _dataSource.GrandPrizeSpriteName);
        }


        void HandleCountdownComplete() {
            _delegate.HandleCountdownComplete();
        }

        public void OnClosePressed() {
            _delegate.HandleClosePressed();
        }

        public void OnBuyResourcePressed() {
            _delegate.HandleBuyResourcePressed();
        }

        public void OnBuyGrandPrizePressed() {
            _delegate.HandleBuyGrandPrizePressed();
        }

        public void OnInfoButtonPressed() {
            _delegate.HandleInfoButtonPressed();
        }

        public void OnGrandPrizeInfoPressed() {
            _delegate.HandleGrandPrizeInfoButtonPressed();
        }
    }
}
