/*
 * Runs the mastered-business reward dialog as a chain of animator states. Each mystery box is
 * opened in turn and its rewards are laid out and flown off. Once every box has been viewed, a
 * permit panel is shown, or the dialog is dismissed if there are no permits. The delegate set by
 * Configure supplies all data and actions, so Configure must run before ShowBegin. Animator state
 * callbacks registered in Awake move the chain forward: entering the box-opening state lays out
 * prizes, and leaving the collect-button outro calls GoToNextPrizeState again, with
 * _viewedCrateCount as the shared cursor through the crates.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.Rewards;

namespace Belsavel.Game
{
    public class MasteredBusinessRewardView : MonoBehaviour, IConfigurable<IMasteredBusinessRewardViewDelegate>
    {
        #region variables

        [SerializeField]
        private GameObject permitContainer;
        [SerializeField]
        private GameObject mysteryBoxContainer;
        [SerializeField]
        private GameObject largeBoxContainer;
        [SerializeField]
        private GameObject mysteryBoxQuantityContainer;
        [SerializeField]
        private FontController mysteryBoxQuantityLabel;
        [SerializeField]
        private GameObject rewardTopRow;
        [SerializeField]
        private GameObject rewardBottomRow;
        [SerializeField]
        private Image permitImage;
        [SerializeField]
        private FontController permitHeaderLabel;
		[SerializeField]
		private RectTransform _lootDropStartRect;

		private IMasteredBusinessRewardViewDelegate _delegate;
        private Animator _animator;
        private AnimatorStateMachineAdapter _animatorAdapter;
        /// <summary>
        /// Number of crates whose opening has been triggered. It is incremented when the open
        /// trigger is set, so it runs one ahead of the index of the crate on screen.
        /// </summary>
        private int _viewedCrateCount;
		private bool _shouldDismiss; 
        #endregion

        #region animation constants

        private const string kFirstBoxOpenTrigger = "FirstBoxOpening";
        private const string kCrateCollectTrigger = "CollectButtonClicked";
        private const string kOpenNextBoxTrigger = "NextBoxOpening";
        private const string kShowPermitTrigger = "ShowPermit";
        private const string kShouldProccedToExitComplete = "ShouldGoToExitComplete";

        private const string kAnimStateFirstBoxIntro = "Dialog Intro";
        private const string kAnimStateBoxOpening = "Box Opening";
        private const string kAnimStateBoxAnimateToCenter = "Box Animate to Center";
        private const string kAnimStatePermitOutro = "Permit Outro";
        private const string kAnimStateCollectButtonOutro = "Collect Button Outro";

        #endregion

        #region show/hide

        /// <summary>
        /// Callbacks are keyed by state name, so these strings must match the states of the
        /// attached Animator controller. OnDestroy removes the same four registrations.
        /// </summary>
        private void Awake()
        {
            _animatorAdapter = GetComponent<AnimatorStateMachineAdapter>();
            _animator = GetComponent<Animator>();
            _animatorAdapter.AddAnimatorStateCallback(kAnimStateBoxOpening, AnimatorStateEventBitmask.StateEnter, ShowPrizes);
            _animatorAdapter.AddAnimatorStateCallback(kAnimStateFirstBoxIntro, AnimatorStateEventBitmask.StateEnter, BoxAnimatingToCenter);
            _animatorAdapter.AddAnimatorStateCallback(kAnimStateBoxAnimateToCenter, AnimatorStateEventBitmask.StateEnter, BoxAnimatingToCenter);
			_animatorAdapter.AddAnimatorStateCallback(kAnimStateCollectButtonOutro, AnimatorStateEventBitmask.StateExit, OnCollectButtonOutroStateExit);
        }

        private void OnDestroy()
        {
            _animatorAdapter.RemoveAnimatorStateCallback(kAnimStateBoxOpening, AnimatorStateEventBitmask.StateEnter, ShowPrizes);
            _animatorAdapter.RemoveAnimatorStateCallback(kAnimStateFirstBoxIntro, AnimatorStateEventBitmask.StateEnter, BoxAnimatingToCenter);
            _animatorAdapter.RemoveAnimatorStateCallback(kAnimStateBoxAnimateToCenter, AnimatorStateEventBitmask.StateEnter, BoxAnimatingToCenter);
			_animatorAdapter.RemoveAnimatorStateCallback(kAnimStateCollectButtonOutro, AnimatorStateEventBitmask.StateExit, OnCollectButtonOutroStateExit);
        }

        public void Configure(IMasteredBusinessRewardViewDelegate inDelegate)
		{
            _delegate = inDelegate;
		}

		public void ShowBegin()
		{
            GoToNextPrizeState();
		}

        private void ShowPrizes()
        {
            // The counter was already incremented when the open trigger fired. After the first box
            // opens the count is 1, so index 0 is shown.
            int crateIndex = _viewedCrateCount - 1;
            List<IReward> cell = _delegate.Crates[crateIndex];
            int numberOfCells = cell.Count;
            // More than three rewards are spread over two rows. The controller assigns cells to
            // rows by index modulo the row count, so five rewards put cells 0, 2 and 4 on top and
            // cells 1 and 3 below.
            rewardBottomRow.SetActive(numberOfCells > 3);
            GameObject[] rows;
            if (numberOfCells > 3)
            {
                rows = new GameObject[] { rewardTopRow, rewardBottomRow };
            }
            else
            {
                rows = new GameObject[] { rewardTopRow };
            }
            _delegate.ShowPrizes(crateIndex, _lootDropStartRect.position, rows);
            // Cleared while prizes are out and set again in MoveToCrateCollectOutro once the last
            // one has loaded.
            _animator.SetBool(kShouldProccedToExitComplete, false);
        }

        /// <summary>
        /// For three crates after the first has been triggered, the badge reads x2. It is hidden
        /// once none remain.
        /// </summary>
        private void UpdateMysteryBoxRemaining()
        {
            int mysteryBoxesLeft = _delegate.Crates.Count - _viewedCrateCount;
            if (mysteryBoxesLeft > 0)
            {
                mysteryBoxQuantityContainer.SetActive(true);
                mysteryBoxQuantityLabel.text = string.Format("x{0}", mysteryBoxesLeft);
            }
            else
            {
                mysteryBoxQuantityContainer.SetActive(false);
            }
        }

        /// <summary>
        /// Opens another crate while unopened ones remain, otherwise shows the permit panel if
        /// permit drops exist, otherwise dismisses. Called from ShowBegin and after each
        /// collect-button outro.
        /// </summary>
        private void GoToNextPrizeState()
        {
            int mysteryBoxesLeft = _delegate.Crates.Count - _viewedCrateCount;
            if (mysteryBoxesLeft > 0)
            {
                _animator.SetTrigger(kOpenNextBoxTrigger);
                _viewedCrateCount++;
            }
            else if (_delegate.Permits.Count > 0)
            {
                // The permit panel replaces the mystery box panel, and its thumbnail and header
                // are filled before the permit trigger fires.
                permitContainer.SetActive(true);
				mysteryBoxContainer.SetActive(false);
                permitImage.AsyncLoadSprite(_delegate.PermitThumbnail);
                permitHeaderLabel.text = AppSharedStrings.SuccessHeader;
                _animator.SetTrigger(kShowPermitTrigger);
				_delegate.OnPermitIntroTriggered();
            }
            else if (_delegate.Permits.Count == 0)
            {
                _delegate.Dismiss();
            }
        }

        private void OnCollectButtonOutroStateExit()
        {
            GoToNextPrizeState();
        }

		private void CollectCurrentCrateRewards()
		{
			_delegate.TriggerCollectRewardCallback();
		}

        /// <summary>
        /// Runs on entering both the dialog intro and the box-to-center states.
        /// </summary>
        private void BoxAnimatingToCenter()
        {
            largeBoxContainer.SetActive(true);
            UpdateMysteryBoxRemaining();
        }
			
        /// <summary>
        /// The controller calls this once per loaded flying object, and only the last one for the
        /// crate moves the animator to the collect outro.
        /// </summary>
        public void FlyingObjectLoaded(bool isLastCellItem)
        {
            if(isLastCellItem)
                MoveToCrateCollectOutro();
        }

        private void MoveToCrateCollectOutro()
        {
            largeBoxContainer.SetActive(false);
            _animator.SetTrigger(kCrateCollectTrigger);
            _animator.SetBool(kShouldProccedToExitComplete, true);
        }

        /// <summary>
        /// The controller broadcasts collection to every cell of the current crate, and each cell
        /// launches its own flying reward.
        /// </summary>
        public void OnCrateCollectButtonTapped()
        {
            CollectCurrentCrateRewards();
        }
			
		public void OnPermitCollectButtonTapped()
		{
            _delegate.OnPermitCollectButtonTapped();
            _delegate.ShowFlyingPermit(permitImage.GetComponent<RectTransform>());
		}
			
		/// <summary>
		/// Closing also shows the flying permit from the permit image, just as the collect button
		/// does.
		/// </summary>
		public void OnCloseButtonTapped()
		{
            _delegate.OnCloseButtonTapped();
            _delegate.ShowFlyingPermit(permitImage.GetComponent<RectTransform>());
		}
        #endregion
    }

    /// <summary>
    /// This holds a list of loot drops for each mystery box.
    /// </summary>
    public class BusinessMasteryLootDrops : List<List<IReward>>
    {
    }
}
