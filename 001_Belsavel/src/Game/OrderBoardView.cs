/*
 * Holds the order board's config and its view, which shows the business header, mastery stars,
 * revenue, permits, mystery crates and world-event info, then either the order's action buttons or
 * a refresh-cooldown countdown. Delivery runs as a chain: a deliver press animates the required
 * items toward the business locator, their completion fires the Deliver animator trigger, leaving
 * that state animates the star fill by one order and fires Mastery, and leaving Mastery tells the
 * controller whether the delivery was partial. Animator state callbacks are registered in Awake
 * and removed in OnDestroy. Configure may run repeatedly, since ResetState hides the switchable
 * parts first.
 */
using UnityEngine;
using UnityEngine.UI;

using Belsavel.UI;
using System.Collections;
using Belsavel.Core;
using Belsavel.Audio;
using Belsavel.Currency;

namespace Belsavel.Game
{
    /// <summary>
    /// Values the board controller passes to Configure: masteryLevel plus ordersFulfilledThisLevel
    /// over ordersRequiredThislevel gives the star fill, and a positive cooldown selects the
    /// refreshing layout over the order buttons.
    /// </summary>
    public class OrderBoardViewConfig
    {
        public OrderBoardViewController controller;
        public int masteryLevel;
        public int ordersFulfilledThisLevel;
        public int ordersRequiredThislevel;
        public int missingItemCost;
        public long cooldown;
        public string businessName;
        public bool fromDiscard;
        public string permitImageURL;
        public bool canRefreshOrder;
        public bool canDeliverOrder;
        public bool hasNextBusiness;
        public bool hasPreviousBusiness;
        public bool hideAllButtons;
        public bool IsInWorldEvent;
    }

    public class OrderBoardView : MonoBehaviour, IConfigurable<OrderBoardViewConfig>
    {
        /// <summary>
        /// Each name serves both as an animator trigger and as the state whose exit callback
        /// continues the delivery chain; the Deliver name is also the tracking label for a delivery
        /// tap.
        /// </summary>
        const string kDeliverStateName = "Deliver";
        const string kMasteryStateName = "Mastery";

        [SerializeField]
        FontController _businessName;
        [SerializeField]
        Image[] _masteryStars;
        [SerializeField]
        Image _headerImage;
        [SerializeField]
        Transform _businessLocator;
        [SerializeField]
        RectTransform _infoContainer;
        [SerializeField]
        RectTransform _requirementContainer;
        [SerializeField]
        RectTransform _rewardContainer;
        [SerializeField]
        Image _normalBackgroundImage;
        [SerializeField]
        Button _nextButton;
        [SerializeField]
        Button _prevButton;
        [SerializeField]
        RectTransform _normalContainer;
        [SerializeField]
        Button _deliverButton;
        [SerializeField]
        Button _missingIngredientsButton;
        [SerializeField]
        FontController _missingIngredientCostLabel;
        [SerializeField]
        Button _refreshButton;
        [SerializeField]
        RectTransform _refreshingContainer;
        [SerializeField]
        CountdownLabel _refreshTimeLabel;
        [SerializeField]
        FontController _speedUpCostLabel;
        [SerializeField]
        Button _speedUpButton;
        [SerializeField]
        CanvasGroup _canvasGroup;
        /// <summary>
        /// Durations and delays in seconds; the progress duration is measured against Time.time in
        /// the star animation.
        /// </summary>
        [SerializeField]
        float _progessSliderAnimationDuration = 1.0f;
        [SerializeField]
        float _requiredItemAnimationDuration = 1.0f;
        [SerializeField]
        float _requiredItemAnimationDelay = 0.5f;
        [SerializeField]
        GameObject _buttonContainer;

        [SerializeField]
        GameObject _mysteryCrateContainer;
        [SerializeField]
        FontController _mysteryCrateCountLabel;

        [SerializeField]
        GameObject _worldEventContainer;
        [SerializeField]
        Image _worldEventResourceImage;
        [SerializeField]
        FontController _worldEventLabel;

        [SerializeField]
        FontController _permitAmountLabel;
        [SerializeField]
        FontController _revenueAmountLabel;
        [SerializeField]
        Image _permitImage;

        AnimatorStateMachineAdapter _adapter;

        OrderBoardViewController _controller;
        OrderBoardViewConfig _config;
        /// <summary>
        /// Set by whichever deliver handler started the chain and passed to the controller when the
        /// Mastery state exits.
        /// </summary>
        bool _didDeliverPartialOrder;

        public GameObject RequirementContainer
        {
            get
            {
                return _requirementContainer.gameObject;
            }
        }

        public GameObject RewardContainer
        {
            get
            {
                return _rewardContainer.gameObject;
            }
        }

        void Awake()
        {
            // The adapter is added if missing; exiting Mastery reports completion and exiting
            // Deliver starts the star animation.
            _adapter = this.GetOrAddComponent<AnimatorStateMachineAdapter>();
            _adapter.AddAnimatorStateCallback(kMasteryStateName, AnimatorStateEventBitmask.StateExit, OnMasteryAnimationComplete);
            _adapter.AddAnimatorStateCallback(kDeliverStateName, AnimatorStateEventBitmask.StateExit, OnDeliverAnimationComplete);
        }

        void OnDestroy()
        {
            _adapter.RemoveAnimatorStateCallback(kMasteryStateName, AnimatorStateEventBitmask.StateExit, OnMasteryAnimationComplete);
            _adapter.RemoveAnimatorStateCallback(kDeliverStateName, AnimatorStateEventBitmask.StateExit, OnDeliverAnimationComplete);
        }

        public void Configure(OrderBoardViewConfig config)
        {
            _config = config;
            _controller = config.controller;

            ResetState();
            SetupOrderBoardViews();

            // A positive cooldown shows the countdown and, for discards, the speed-up button;
            // otherwise the order's action buttons are shown.
            if (_config.cooldown > 0)
            {
                SetupRefreshingViews();
            }
            else
            {
                SetupInProgressViews();
            }
        }

        void ResetState()
        {
            _normalContainer.gameObject.SetActive(false);
            _refreshingContainer.gameObject.SetActive(false);
            _infoContainer.gameObject.SetActive(false);
            _normalBackgroundImage.gameObject.SetActive(false);
            _nextButton.gameObject.SetActive(false);
            _prevButton.gameObject.SetActive(false);
            _worldEventContainer.SetActive(false);
        }

        void SetMasteryProgress(float stars, bool refreshAllStars)
        {
            // stars is whole stars plus a fraction, and the cast truncates. Example: 2.4 gives
            // roundedNumStars 2; with refreshAllStars, stars 0 and 1 are filled, stars 3 and above
            // emptied, and star 2 is left to the partial fill below as 0.4.
            int roundedNumStars = (int)stars;

            // if we want to flush out all the stars (as we do when we originally set up the view)
            // run a quick loop to fill the stars below roundedNumStars and empty those above it
            if (refreshAllStars)
            {
                for (int i = 0; i < _masteryStars.Length; i++)
                {
                    if (i < roundedNumStars)
                    {
                        _masteryStars[i].fillAmount = 1.0f;
                    }
                    else if (i > roundedNumStars)
                    {
                        _masteryStars[i].fillAmount = 0.0f;
                    }
                }
            }

            // if we have progress on an unfilled star, fill in the appropriate amount:
            if (_masteryStars.ContainsIndex(roundedNumStars))
            {
                _masteryStars[roundedNumStars].fillAmount = stars - roundedNumStars;
            }
        }

        void SetupOrderBoardViews()
        {
            _businessName.text = _config.businessName;
            _headerImage.AsyncLoadSprite(_controller.HeaderImagePath);
            // A zero or negative requirement drops the fraction so only whole stars show;
            // otherwise, e.g. level 1 with 3 of 5 orders gives 1.6.
            SetMasteryProgress(_config.masteryLevel + (_config.ordersRequiredThislevel <= 0 ? 0 : (float)_config.ordersFulfilledThisLevel / (float)_config.ordersRequiredThislevel), true);
            _normalBackgroundImage.gameObject.SetActive(true);
            _infoContainer.gameObject.SetActive(true);
            _nextButton.gameObject.SetActive(_config.hasNextBusiness);
            _prevButton.gameObject.SetActive(_config.hasPreviousBusiness);
            SetupDailyRevenueInfo();
            SetupMysteryCrateInfo();
            SetupMasteryPermitInfo();
            SetupWorldEventInfo();
        }

        void SetupMysteryCrateInfo()
        {
            int numCrates = _controller.MysteryCrateCount;
            // The crate row only shows for a positive count, labelled like "x3".
            if (numCrates > 0)
            {
                _mysteryCrateContainer.SetActive(true);
                _mysteryCrateCountLabel.text = $"x{numCrates}";
            }
            else
            {
                _mysteryCrateContainer.SetActive(false);
            }
        }

        void SetupDailyRevenueInfo()
        {
            _revenueAmountLabel.text = $"+{_controller.BusinessRevenue}";
        }

        void SetupMasteryPermitInfo()
        {
            _permitImage.AsyncLoadSprite(_config.permitImageURL);
            _permitAmountLabel.text = $"x{_controller.BusinessPermit}";
        }

        void SetupWorldEventInfo()
        {
            // The world-event row was hidden by ResetState and only reappears while the business
            // is in a world event.
            if (_config.IsInWorldEvent)
            {
                _worldEventContainer.SetActive(true);
                _worldEventLabel.text = _controller.WorldEventText;
                _worldEventResourceImage.AsyncLoadSprite(_controller.WorldEventItemImageName);
            }
        }

        void SetupInProgressViews()
        {
            _normalContainer.gameObject.SetActive(true);
            // Exactly one of the deliver and missing-ingredients buttons shows; the latter's label
            // carries the missing-item cost formatted by the currency manager.
            _deliverButton.gameObject.SetActive(_config.canDeliverOrder);
            _missingIngredientsButton.gameObject.SetActive(!_config.canDeliverOrder);
            _missingIngredientCostLabel.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_config.missingItemCost);
            // hideAllButtons hides the whole button row, and canRefreshOrder only greys out the
            // refresh button.
            _buttonContainer.SetActive(!_config.hideAllButtons);
            _refreshButton.interactable = _config.canRefreshOrder;
        }

        void SetupRefreshingViews()
        {
            // The label is given the cooldown and two callbacks: one per update, which reprices
            // the speed-up, and one at the end, which hands off to the controller.
            _refreshTimeLabel.SetupCountdown(_config.cooldown, OnUpdateCooldownLabel, OnDiscardCooldownComplete);
            _refreshingContainer.gameObject.SetActive(true);

            // Speed-up is offered only when the cooldown came from discarding an order.
            bool showSpeedUp = _config.fromDiscard;
            _speedUpButton.gameObject.SetActive(showSpeedUp);
        }

        void ChangeToDeliverState()
        {
            // The controller is told before the item animation starts; when every item arrives,
            // OnRequiredItemAnimationComplete fires the Deliver trigger.
            _controller.OnDeliverAnimationBegan();
            _controller.AnimateRequiredItemsToBusiness(_businessLocator, _requiredItemAnimationDuration, _requiredItemAnimationDelay, OnRequiredItemAnimationComplete);
        }

        void OnRequiredItemAnimationComplete()
        {
            _adapter.SetTrigger(kDeliverStateName);
        }

        void OnDeliverAnimationComplete()
        {
            // The earned sound plays when this delivery completes the level, e.g. 4 fulfilled with
            // 5 required gives 4 + 1 == 5; otherwise the progress sound plays.
            string sfxType = _config.ordersFulfilledThisLevel + 1 == _config.ordersRequiredThislevel ? "businessMasteryStarEarned" : "businessMasteryStarProgress";

            AudioController.Instance.PlaySFXForAction(sfxType);

            // StartCoroutine needs an active, enabled behaviour, so the star animation and the
            // Mastery trigger it ends with run only then.
            if (isActiveAndEnabled)
            {
                // The config still holds the counts from before this delivery, so the fill moves
                // by one order: level 2 with 1 of 4 goes from 2.25 to 2.5.
                float originalFill = _config.masteryLevel + (float)_config.ordersFulfilledThisLevel / (float)_config.ordersRequiredThislevel;
                float targetFill = _config.masteryLevel + (float)(_config.ordersFulfilledThisLevel + 1) / (float)_config.ordersRequiredThislevel;
                StartCoroutine(AnimateMasteryProgressStarValue(originalFill, targetFill, _progessSliderAnimationDuration));
            }
        }

        IEnumerator AnimateMasteryProgressStarValue(float originalValue, float targetValue, float duration)
        {
            float startTime = Time.time;
            float endTime = startTime + duration;
            while (Time.time < endTime)
            {
                // t is elapsed time over duration, stepping once per frame; the exact target is
                // set after the loop because the last frame usually stops short of it.
                float t = (Time.time - startTime) / duration;
                SetMasteryProgress(Mathf.Lerp(originalValue, targetValue, t), false);
                yield return new WaitForEndOfFrame();
            }

            SetMasteryProgress(targetValue, false);
            // Exiting the Mastery state calls OnMasteryAnimationComplete, which ends the delivery
            // chain.
            _adapter.SetTrigger(kMasteryStateName);
        }

        void OnMasteryAnimationComplete()
        {
            _controller.OnAnimationComplete(_didDeliverPartialOrder);
        }

        void OnUpdateCooldownLabel(long timeRemaining)
        {
            // On each countdown update the controller recomputes the speed-up price for the
            // current time.
            _speedUpCostLabel.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_controller.SpeedUpCost(TimeUtils.Now));
        }

        void OnDiscardCooldownComplete()
        {
            _controller.OnDiscardCooldownComplete();
        }

        public void OnDeleteOrderButtonPressed()
        {
            _controller.ShowDeleteConfirmDialog();
            CoreLoopTrackUtils.LogCore("GameActions", "Tap", "Business", "Refresh", _controller.ItemRequirementString, _controller.BusinessItemId.ToString(), string.Empty);
        }

        public void OnDeliverOrderButtonPressed()
        {
            // A full delivery starts only when the controller allows it; otherwise the press does
            // nothing.
            if (_controller.CanDeliverOrder())
            {
                ChangeToDeliverState();
                _didDeliverPartialOrder = false;
                CoreLoopTrackUtils.LogCore("GameActions", "Tap", "Business", kDeliverStateName, _controller.ItemRequirementString, _controller.BusinessItemId.ToString(), string.Empty);
            }
        }

        public void OnSpeedUpOrderButtonPressed()
        {
            _controller.SpeedUpOrder(TimeUtils.Now);
        }

        public void OnDeliverNowButtonPressed()
        {
            if (_controller.CanDeliverPartialOrder())
            {
                // A partial delivery first shows every required item as fulfilled, then runs the
                // same chain; when not allowed, the controller handles the failure.
                _controller.DisplayRequiredItemsAsFulfilled();
                ChangeToDeliverState();
                _didDeliverPartialOrder = true;
            }
            else
            {
                _controller.OnFailedToDeliverPartialOrder();
            }
        }

        public void OnNextButtonPressed()
        {
            _controller.MoveToNextBusiness();
        }

        public void OnPrevButtonPressed()
        {
            _controller.MoveToPreviousBusiness();
        }

        public void SetInteractionEnabled(bool enabled)
        {
            // CanvasGroup.interactable applies to every selectable beneath it, so this blocks or
            // restores all the board's buttons at once.
            _canvasGroup.interactable = enabled;
        }

        /// <summary>
        /// These pass-throughs expose controller state to code that holds only the view.
        /// </summary>
        public bool IsMastered
        {
            get
            {
                return _controller.IsMastered;
            }
        }

        public int BusinessSubcategory
        {
            get
            {
                return _controller.BusinessSubcategory;
            }
        }

        public bool HasReadyToMakeCraft()
        {
            return _controller.HasReadyToMakeCraft();
        }
    }
}
