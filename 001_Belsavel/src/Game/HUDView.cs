/*
 * Keeps the game's HUD in step with the data that a HUDViewController supplies, and forwards HUD
 * button presses back to that controller. Awake registers nine HUD RectTransforms in a
 * string-keyed registry so other code can look them up, for example as targets for flying objects,
 * and OnDestroy removes the same pairs. Configure has to run before any Refresh method is called,
 * because every refresh reads from the stored controller. The Refresh methods copy amounts and
 * progress into labels, sliders, badges and buttons. HUD animator triggers are applied one frame
 * late through coroutines, with at most one pending coroutine per HUD stack type.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.Game.WorldEvent;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Belsavel.Game
{
    public class HUDView : MonoBehaviour, IConfigurable< HUDViewController >
    {
        private const string kAnimatorStateMarketBusiness = "MarketBusiness";

        [SerializeField]
        [Header("Coins")]
        private FontController _coinLabel;

        [SerializeField]
        private RectTransform _coinImageRectTransform;

        [SerializeField]
        [Header("Gems")]
        private FontController _gemLabel;

        [SerializeField]
        private RectTransform _gemImageRectTransform;

        [Header("Boardwalk Tickets")]
        [SerializeField]
        private FontController _boardwalkTicketLabel;

        [SerializeField]
        private RectTransform _boardwalkTicketRectTransform;

        [SerializeField]
        [Header("Mastery Stars")]
        private FontController _masteryLabel;

        [SerializeField]
        private Slider _masteryProgressBar;

        [SerializeField]
        private RectTransform _masteryStarImage;

        [SerializeField]
        private HUDProgressBarAnimation _masteryAnimation;

        [Header("Goods Storage")]
        [SerializeField]
        private FontController _goodsStorageLabel;

        [SerializeField]
        private Slider _goodsStorageProgressBar;

        [SerializeField]
        private RectTransform _goodsStorageImage;

        [Header("Population")]
        [SerializeField]
        private FontController _populationLabel;

        [SerializeField]
        private Slider _populationProgressBar;

        [SerializeField]
        private RectTransform _populationImage;

        [SerializeField]
        private HUDProgressBarAnimation _populationAnimation;

        [SerializeField]
        [Header("City Hall Level")]
        private FontController _cityHallLevelText;

        [SerializeField]
        [Header("Quest")]
        private TweenController _questArrowTweenController;

        [SerializeField]
        private GameObject _questProgressArrow;

        [SerializeField]
        private GameObject _questNewArrow;

        [SerializeField]
        private GameObject _questNewBadge;

        [SerializeField]
        private FontController _questNewLabel;

        [Header("Social")]
        [SerializeField]
        private GameObject _socialConnectButton;

        [SerializeField]
        private GameObject _socialConnectButtonWithReward;

        [SerializeField]
        private FontController _socialConnectButtonRewardText;
        
        [SerializeField]
        private GameObject _messageCenterButton;

        [SerializeField]
        private GameObject _messageCenterNotification;

        [SerializeField]
        private FontController _messageCenterNotificationText;

        [SerializeField]
        [Header("Containers")]
        private FontController _containerCapcaityText;

        [SerializeField]
        private GameObject _housingContainerIconGroup;

        [SerializeField]
        private GameObject _businessContainerIconGroup;
        
        [SerializeField]
        [Header("Shop")]
        private HUDShopButtonContainer _shopButtonContainer;
        
        [Header("World Event")]
        [SerializeField]
        private WorldEventHUDContainer _worldEventHUDContainer;

        [Header("Misc")]
        [SerializeField]
        private RectTransform _contextualCellBounds;

        [SerializeField]
        private RectTransform _storageFlyingObjectTarget;

        [SerializeField]
        private RectTransform _repairOrderSetFlyingObjectTarget;

        /// <summary>
        /// Supplies the views returned by AttachedHUDManagerViews.
        /// </summary>
        [SerializeField]
        private ViewManager _hudViewMananger;

        /// <summary>
        /// Holds the latest animation-refresh coroutine started for each HUD stack type, so a newer
        /// refresh for a type can stop the older one. Entries are overwritten and never removed.
        /// </summary>
        private Dictionary< System.Type, Coroutine > _hudStackCoroutines = new Dictionary< System.Type, Coroutine >();
        /// <summary>
        /// Holds whichever quest arrow is currently shown, either the new-quest or the in-progress
        /// arrow, or null. RefreshQuestStatusIndicator and OnArrowCompletePlaying use it to know
        /// what to hide.
        /// </summary>
        private GameObject _activeQuestArrow;
        /// <summary>
        /// Created in Awake and used only to fire animator triggers named after HUD stack states.
        /// </summary>
        private AnimatorStateMachineAdapter _adapter;
        /// <summary>
        /// Null until Configure runs, and every Refresh method dereferences it.
        /// </summary>
        private HUDViewController _controller;

        public HUDShopButtonContainer ShopButtonContainer
        {
            get
            {
                return _shopButtonContainer;
            }
        }

        public WorldEventHUDContainer WorldEventHUDContainer
        {
            get
            {
                return _worldEventHUDContainer;
            }
        }

        /// <summary>
        /// Asks the view manager again on every get, so callers get its current list rather than a
        /// cached one.
        /// </summary>
        public GameObject[] AttachedHUDManagerViews
        {
            get
            {
                return _hudViewMananger.GetAttachedViews();
            }
        }

        /// <summary>
        /// Gets the animator adapter, adding it if missing, and publishes the HUD anchor transforms
        /// under fixed string keys.
        /// </summary>
        private void Awake()
        {
            _adapter = gameObject.GetOrAddComponent< AnimatorStateMachineAdapter >();

            Registry< RectTransform >.Instance.Register( "HUD_CONTEXTUAL_CELL_BOUNDS", _contextualCellBounds );
            Registry< RectTransform >.Instance.Register( "HUD_CASH_IMAGE", _coinImageRectTransform );
            Registry< RectTransform >.Instance.Register( "HUD_GEM_IMAGE", _gemImageRectTransform );
            Registry< RectTransform >.Instance.Register( "HUD_BOARDWALK_TICKETS_IMAGE", _boardwalkTicketRectTransform );
            Registry< RectTransform >.Instance.Register( "HUD_RAW_GOODS_IMAGE", _goodsStorageImage );
            Registry< RectTransform >.Instance.Register( "HUD_MASTERY_STAR_IMAGE", _masteryStarImage );
            Registry< RectTransform >.Instance.Register( "HUD_POPULATION_IMAGE", _populationImage );
            Registry< RectTransform >.Instance.Register( "HUD_STORAGE_FLYING_OBJECT_TARGET", _storageFlyingObjectTarget );
            Registry< RectTransform >.Instance.Register( "HUD_REPAIR_ORDER_SET_FLYING_OBJECT_TARGET", _repairOrderSetFlyingObjectTarget );
        }

        /// <summary>
        /// Unregisters exactly the key and transform pairs from Awake. A new anchor has to be added
        /// to both lists with the same key string.
        /// </summary>
        private void OnDestroy()
        {
            Registry< RectTransform >.Instance.Unregister( "HUD_CONTEXTUAL_CELL_BOUNDS", _contextualCellBounds );
            Registry< RectTransform >.Instance.Unregister( "HUD_CASH_IMAGE", _coinImageRectTransform );
            Registry< RectTransform >.Instance.Unregister( "HUD_GEM_IMAGE", _gemImageRectTransform );
            Registry< RectTransform >.Instance.Unregister( "HUD_BOARDWALK_TICKETS_IMAGE", _boardwalkTicketRectTransform );
            Registry< RectTransform >.Instance.Unregister( "HUD_RAW_GOODS_IMAGE", _goodsStorageImage );
            Registry< RectTransform >.Instance.Unregister( "HUD_MASTERY_STAR_IMAGE", _masteryStarImage );
            Registry< RectTransform >.Instance.Unregister( "HUD_POPULATION_IMAGE", _populationImage );
            Registry< RectTransform >.Instance.Unregister( "HUD_STORAGE_FLYING_OBJECT_TARGET", _storageFlyingObjectTarget );
            Registry< RectTransform >.Instance.Unregister( "HUD_REPAIR_ORDER_SET_FLYING_OBJECT_TARGET", _repairOrderSetFlyingObjectTarget );
        }

        /// <summary>
        /// Stores the controller and then redraws the whole HUD at once, so the HUD never shows
        /// stale values after a new controller is assigned.
        /// </summary>
        public void Configure(HUDViewController controller)
        {
            _controller = controller;
            Refresh();
        }

        /// <summary>
        /// Redraws everything except container capacity, which callers refresh on their own.
        /// RefreshPopulation and RefreshMastery each call RefreshProgressBarAnimationState, so a
        /// full refresh sets the bar animation state twice.
        /// </summary>
        public void Refresh()
        {
            RefreshCash();
            RefreshFavor();
            RefreshBoardwalkTickets();
            RefreshPopulation();
            RefreshCityHallLevel();
            RefreshMastery();
            RefreshGoodsStorage();
            RefreshQuestStatusIndicator();
            RefreshSocial();
        }

        public void RefreshCash()
        {
            // With the "n0" format the value gets group separators and no decimals, following the
            // current culture. For example, 1234567 shows as "1,234,567" under en-US.
            _coinLabel.text = _controller.GetCashAmount().ToString( "n0" );
        }

        public void RefreshFavor()
        {
            _gemLabel.text = _controller.GetFavorAmount().ToString( "n0" );
        }

        public void RefreshBoardwalkTickets()
        {
            _boardwalkTicketLabel.text = _controller.GetBoardwalkTicketsAmount().ToString("n0");
        }

        public void RefreshPopulation()
        {
            // The progress value goes straight onto the slider, and the Unity Slider clamps it to
            // the slider's min and max range.
            float increment = _controller.GetPopulationProgress();

            _populationProgressBar.value = increment;
            // The label reads as current population, then " / ", then the population needed, with
            // both passed through FormatInBMK.
            _populationLabel.text = _controller.GetPopulation().FormatInBMK() + " / " + _controller.GetPopulationNeeded().FormatInBMK();
            RefreshProgressBarAnimationState();
        }

        public void RefreshMastery()
        {
            float increment = _controller.GetMasteryProgress();

            _masteryProgressBar.value = increment;
            // Same layout as the population label: current mastery, then " / ", then the mastery
            // needed.
            _masteryLabel.text = _controller.GetMastery().FormatInBMK() + " / " + _controller.GetMasteryNeeded().FormatInBMK();
            RefreshProgressBarAnimationState();
        }

        /// <summary>
        /// Both progress bars always share the one animation state that the controller reports.
        /// </summary>
        public void RefreshProgressBarAnimationState()
        {
            var animationState = _controller.GetProgressBarsAnimationState();
            _populationAnimation.State = animationState;
            _masteryAnimation.State = animationState;
        }

        public void RefreshCityHallLevel()
        {
            _cityHallLevelText.text = _controller.GetLevelNumber().ToString( "n0" );
        }

        public void RefreshGoodsStorage()
        {
            int currentAmount = _controller.GetGoodsStorageCount();
            int maximumAmount = _controller.GetGoodsStorageCapacity();

            // The label has no spaces around the slash, unlike the population and mastery labels.
            // For example, 150 and 200 give "150/200".
            _goodsStorageLabel.text = string.Format( "{0}/{1}", currentAmount.ToString( "n0" ), maximumAmount.ToString( "n0" ) );
            // Uses float division, so 150 of 200 fills the bar to 0.75. With a capacity of 0 the
            // division gives Infinity or NaN instead of throwing.
            _goodsStorageProgressBar.value = ( float )( currentAmount ) / ( float )( maximumAmount );
        }

        /// <summary>
        /// Reads the stack's current state name now but applies it one frame later. Stopping the
        /// pending coroutine for the same stack type first means rapid calls for that type fire
        /// only the latest trigger.
        /// </summary>
        public void RefreshAnimationState( Type stackType )
        {
            if ( _hudStackCoroutines.ContainsKey( stackType ) )
            {
                StopCoroutine( _hudStackCoroutines[ stackType ] );
            }

            string stateName = HUDStack.Instance.GetCurrentState( stackType ).ToString();
            // The state name comes from calling ToString on whatever GetCurrentState returns, and
            // that name is used as the trigger name.
            _hudStackCoroutines[ stackType ] = StartCoroutine( AsyncRefreshAnimationState( stateName ) );
        }

        /// <summary>
        /// Waits for the end of the current frame, then fires the named trigger. A null or empty
        /// name fires nothing.
        /// </summary>
        private IEnumerator AsyncRefreshAnimationState( string stateName )
        {
            //Delay 1 frame
            yield return new WaitForEndOfFrame();

            //Animate the HUD
            if ( !string.IsNullOrEmpty( stateName ) )
            {
                _adapter.SetTrigger( stateName );
            }
        }

        /// <summary>
        /// The two social connect buttons are driven by separate controller flags. The reward
        /// amount text is updated only while the reward variant is shown.
        /// </summary>
        public void RefreshSocial()
        {
            _socialConnectButton.SetActive( _controller.ShouldDisplaySocialConnectedWithoutReward );
            _socialConnectButtonWithReward.SetActive( _controller.ShouldDisplaySocialConnectedWithReward );
            
            if ( _controller.ShouldDisplaySocialConnectedWithReward )
            {
                // The reward shown is the initial login bonus favor from the app constants model,
                // not a value taken from the controller.
                _socialConnectButtonRewardText.text = GameContextModel< AppConstantsMessage, AppConstants >.Instance.FacebookInitialLoginBonusFavor.ToString( "n0" );
            }

            _messageCenterButton.SetActive( _controller.ShouldDisplayMessageCenter );

            // The notification badge shows the raw message count, without "n0" grouping.
            if ( _controller.ShouldDisplayMessageCenterNotification )
            {
                _messageCenterNotification.SetActive( true );
                _messageCenterNotificationText.text = _controller.MessageCenterCount.ToString();
            }
            else
            {
                _messageCenterNotification.SetActive( false );
            }
        }

        /// <summary>
        /// Hides any arrow still playing before choosing a new one, so at most one quest arrow is
        /// visible at a time. The new-quest badge is handled separately and does not depend on
        /// whether an arrow is shown.
        /// </summary>
        public void RefreshQuestStatusIndicator()
        {
            // When no arrow is chosen below, this reference is left pointing at the arrow that was
            // just hidden.
            if ( _activeQuestArrow != null )
            {
                _questArrowTweenController.Stop();
                _activeQuestArrow.SetActive( false );
            }
            
            if ( _controller.ShouldShowQuestArrow() == true )
            {
                switch ( _controller.QuestStatus )
                {
                    case QuestStatusIndicatorModel.QuestStatus.HasNew:
                        _activeQuestArrow = _questNewArrow;
                        break;
                    case QuestStatusIndicatorModel.QuestStatus.InProgress:
                        _activeQuestArrow = _questProgressArrow;
                        break;
                    // Any quest status other than HasNew or InProgress shows no arrow.
                    default:
                        _activeQuestArrow = null;
                        break;
                }

                if ( _activeQuestArrow != null )
                {
                    _activeQuestArrow.SetActive( true );
                    // The tween plays once, and its completion callback hides the arrow and clears
                    // the reference.
                    _questArrowTweenController.PlayOneShot( OnArrowCompletePlaying );
                }
            }

            int newQuestCount = _controller.GetNewQuestCount();
            
            // A count of zero or less hides the badge. A positive count shows it, for example 3
            // shows as "3".
            if ( newQuestCount > 0 )
            {
                _questNewBadge.SetActive( true );
                _questNewLabel.text = newQuestCount.ToString( "n0" );
            }
            else
            {
                _questNewBadge.SetActive( false );
            }
        }

        /// <summary>
        /// Runs when the arrow tween finishes. It stops the tween, hides and forgets the arrow,
        /// then tells the controller that the arrow has finished playing.
        /// </summary>
        private void OnArrowCompletePlaying()
        {
            _questArrowTweenController.Stop();

            if ( _activeQuestArrow != null )
            {
                _activeQuestArrow.SetActive( false );
                _activeQuestArrow = null;
            }

            _controller.OnArrowCompletePlaying();
        }

        /// <summary>
        /// Not included in Refresh, so callers must call this directly. The housing and business
        /// icon groups follow separate edit-mode flags, so both can be active at the same time if
        /// the controller reports both.
        /// </summary>
        public void RefreshContainerCapacity()
        {
            int currentAmount = _controller.GetContainerStorageCount();
            int maximumAmount = _controller.GetContainerCapacity();

            _containerCapcaityText.text = string.Format( "{0}/{1}", currentAmount.ToString( "n0" ), maximumAmount.ToString( "n0" ) );
            _housingContainerIconGroup.SetActive( _controller.IsHouseContainerEditMode() );
            _businessContainerIconGroup.SetActive( _controller.IsBusinessContainerEditMode() );
        }

        #region Event Handlers

        /// <summary>
        /// The population, mastery and city hall buttons all open the same city hall dialog.
        /// </summary>
        public void OnPopulationButtonPressed()
        {
            _controller.OpenCityHallDialog();
        }

        public void OnMasteryButtonPressed()
        {
            _controller.OpenCityHallDialog();
        }

        public void OnCityHallButtonPressed()
        {
            _controller.OpenCityHallDialog();
        }

        public void OnCoinButtonPressed()
        {
            _controller.OpenCoinShopDialog();
        }

        public void OnGemButtonPressed()
        {
            _controller.OpenGemShopDialog();
        }

        public void OnSocialGiftButtonPressed()
        {
            _controller.OpenSocialGiftDialog();
        }

        public void OnNeighborButtonPressed()
        {
            _controller.OpenNeighborDialog();
        }

        public void OnSettingsButtonPressed()
        {
            _controller.OpenSettingsDialog();
        }

        public void OnFBButtonPressed()
        {
            _controller.FBLogin();
        }

        /// <summary>
        /// Resets the arrow tween before opening the quest dialog.
        /// </summary>
        public void OnQuestButtonPressed()
        {
            _questArrowTweenController.ResetController();
            _controller.OpenQuestDialog();
        }

        public void OnBaseGoodsButtonPressed()
        {
            _controller.OnBaseGoodsPressed();
        }

        public void OnCraftingStorageButtonPressed()
        {
            _controller.OpenCraftingStorageDialog();
        }

        /// <summary>
        /// Presents the road edit info view immediately, directly from the view and without going
        /// through the controller.
        /// </summary>
        public void OnRoadEditModeInfoButtonPressed()
        {
            RoadEditInfoViewController.Present( new RoadEditInfoViewController(), ViewPresentation.Immediate );
        }

        public void OnRoadEditModeConfirmButtonPressed()
        {
            _controller.ExitRoadEditMode();
        }

        public void OnContainerModeConfirmButtonPressed()
        {
            _controller.ExitContainerMode();
        }

        #endregion
    }
}
