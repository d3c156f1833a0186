/*
 * Renders one crafting queue slot from a CraftingQueueSlotViewConfig built by its controller.
 * Configure resets the timer and images, then enables at most one of the active, queued, empty or
 * purchase sub-views, depending on the slot state. An active slot with time left runs a countdown
 * that updates the progress slider and speed-up cost on each tick. When the countdown ends, or a
 * speed-up succeeds, the static OnGlobalCraftCompleted event is raised with the craft id and the
 * completion animation plays. The first slot has no background or empty placeholder and uses the
 * active image for drag highlights, while other slots use the queued image.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;
using Belsavel.Currency;
using Belsavel.Core;
using Belsavel.Crafting;
using Belsavel.Items;

namespace Belsavel.Game
{
	/// <summary>
	/// Snapshot of one slot passed to Configure; controller is the back reference the view uses for
	/// timing, costs and tap handling.
	/// </summary>
	public class CraftingQueueSlotViewConfig
	{
		public bool isHidden;
		public int craftId;
		public string imageName;
		public QueueSlotState state;
		public int purchaseSlotCost;
		public bool shouldAnimateNewSlot;
		public bool shouldAnimateSlot;
		public bool isFirstSlot;
		public CraftingQueueSlotViewController controller;
	}

	public class CraftingQueueSlotView : MonoBehaviour, IConfigurable<CraftingQueueSlotViewConfig>
	{
        public delegate void CraftingQueueSlotViewCallback(int craftId);
        /// <summary>
        /// Starting from an empty delegate lets the event be raised without a null check when
        /// nothing has subscribed.
        /// </summary>
        public static event CraftingQueueSlotViewCallback OnGlobalCraftCompleted = delegate { };

        [SerializeField] Image _backgrImage;
        [SerializeField] Image _craftImage;
        [SerializeField] Image _activeCraftImage;
        [SerializeField] GameObject _activeView, _purchaseView, _queuedView, _emptyView;
        [SerializeField] CountdownLabel _progressTimer;
        [SerializeField] FontController _speedupCostText, _purchaseCostText;

        [SerializeField] Slider _progressSlider;

        private CraftingQueueSlotViewController _controller;
        private TweenController _tweenController;
        private Animator _animator;
        private bool _craftComplete;
        private bool _isFirstSlot;

        /// <summary>
        /// Makes sure the craft image carries a TweenController and TweenScale; that controller
        /// plays the scale-out and the reverse tween used on queued slots.
        /// </summary>
        void Awake()
		{
            _tweenController = _craftImage.GetOrAddComponent<TweenController>();
            _craftImage.GetOrAddComponent<TweenScale>();

            _animator = gameObject.GetComponent<Animator>();
		}

        /// <summary>
        /// The view is reconfigured in place, so the timer, completion flag and both craft images
        /// are reset before the new state is applied; clearing _craftComplete lets RefreshTimer
        /// write again.
        /// </summary>
        public void Configure(CraftingQueueSlotViewConfig config)
        {
            _controller = config.controller;
            _isFirstSlot = config.isFirstSlot;
            _progressTimer.enabled = false;
            _craftComplete = false;
            _craftImage.gameObject.SetActive(false);
            _activeCraftImage.gameObject.SetActive(false);

            if (!config.isHidden)
            {
                bool isActive = config.state == QueueSlotState.Active;
                _activeView.SetActive(isActive);
                _queuedView.SetActive(config.state == QueueSlotState.Queued);
                _emptyView.SetActive(config.state == QueueSlotState.Empty && !config.isFirstSlot);
                _backgrImage.gameObject.SetActive(!_isFirstSlot);
                _purchaseView.SetActive(config.state == QueueSlotState.Purchasable);
                if (isActive || config.state == QueueSlotState.Queued)
                {
                    if (isActive)
                    {
                        _activeCraftImage.gameObject.SetActive(true);
                        _activeCraftImage.AsyncLoadSprite(config.imageName);

                        // An active craft with no time left gets no countdown; instead the
                        // controller asks the parent to refresh the whole UI.
                        if (_controller.TimeLeft > 0)
                        {
                            _progressTimer.SetupCountdown(
                                _controller.TimeLeft, 
                                RefreshTimer, 
                                TimerComplete);
                            _progressTimer.TimeFormatter = TimeUtils.FormatInShortHMS;
                            _progressTimer.enabled = true;
                            // Fills the slider and speed-up cost at once instead of waiting for
                            // the first tick.
                            RefreshTimer(_controller.TimeLeft);
                        }
                        else
                        {
                            _controller.RefreshSlotList();
                        }

                        if(config.shouldAnimateSlot)
                        {
                            _animator.SetTrigger("BecameActive");
                        }
                    }
                    else
                    {
                        _craftImage.gameObject.SetActive(true);
                        _craftImage.AsyncLoadSprite(config.imageName);
                        if (config.shouldAnimateSlot)
                        {
                            _tweenController.PlayOneShotReverse(null);
                        }
                    }
                }
                else
                {
                    // Empty and purchasable slots may play the unlock animation, and only a
                    // purchasable slot shows its unlock price.
                    if(config.shouldAnimateNewSlot)
                    {
                        _animator.SetTrigger("NewSlotUnlocked");
                    }
                    if(config.state == QueueSlotState.Purchasable)
                    {
                        _purchaseCostText.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(config.purchaseSlotCost);
                    }
                }
            }
            else
            {
                // A hidden config hides the parent object, since !config.isHidden is false on this
                // branch.
                _controller.ShowParent(!config.isHidden);
            }
        }

        public void Cleanup()
        {
            _progressTimer.StopCountdown();

            _controller = null;
        }

        public Vector3 Position
        {
            get
            {
                // Returns the slot's world position, matching what callers of Position expect.
                return gameObject.transform.position;
            }
        }

        public void AnimateScaleOut()
        {
            _tweenController.PlayOneShot(null);
        }

        public void ResetAnimation()
        {
            _activeView.SetActive(false);
            _craftImage.gameObject.SetActive(false);
            _tweenController.ResetController();
        }

        /// <summary>
        /// Tick callback; after completion it stops writing, so stale progress or cost never
        /// overwrite the finished state.
        /// </summary>
        private void RefreshTimer(long timeLeft)
        {
            if (!_craftComplete)
            {
                _progressSlider.value = _controller.ProgressPercent;
                _speedupCostText.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_controller.SpeedUpCost);
            }
        }

        /// <summary>
        /// Raises the global event, marks the slot complete, and lets the controller collect or
        /// animate the craft before the images and timer are hidden.
        /// </summary>
        private void TimerComplete()
        {
            OnGlobalCraftCompleted(_controller.CraftId);

            _craftComplete = true;

            _controller.OnCraftComplete();
                
            _animator.SetTrigger("CraftCompleted");

            _craftImage.gameObject.SetActive(false);
            _activeCraftImage.gameObject.SetActive(false);
            _progressTimer.enabled = false;
        }

        /// <summary>
        /// Previews a dragged craft's thumbnail in this slot and hides the empty placeholder under
        /// it.
        /// </summary>
        public void HighlightCraft(string imageName)
        {
            Image imageToModify = null;
            if (_isFirstSlot)
            {
                imageToModify = _activeCraftImage;
            }
            else
            {
                imageToModify = _craftImage;
            }
            imageToModify.gameObject.SetActive(true);
            imageToModify.AsyncLoadSprite(imageName);
            _emptyView.SetActive(false);
        }

        /// <summary>
        /// Restores the empty view by the same rule Configure uses: the slot is Empty and is not
        /// the first slot.
        /// </summary>
        public void UnHighlightCraft()
        {
            Image imageToUnHighlight = null;
            if(_isFirstSlot)
            {
                imageToUnHighlight = _activeCraftImage;
            }
            else
            {
                imageToUnHighlight = _craftImage;
            }
            imageToUnHighlight.gameObject.SetActive(false);
            _emptyView.SetActive(_controller.State == QueueSlotState.Empty && !_isFirstSlot);
        }

        #region IBC Methods

        /// <summary>
        /// Setting _craftComplete before the controller call stops RefreshTimer from writing while
        /// the speed-up is processed. It is cleared again when the controller reports failure, for
        /// example after an upsell.
        /// </summary>
        public void OnSpeedUpTapped()
        {
            _craftComplete = true;

            if (_controller.OnSpeedUpTapped())
            {
                OnGlobalCraftCompleted(_controller.CraftId);
            
                _animator.SetTrigger("CraftCompleted");

                _craftImage.gameObject.SetActive(false);
                _activeCraftImage.gameObject.SetActive(false);
                _progressTimer.enabled = false;
            }
            else
            {
                _craftComplete = false;
            }
        }

        public void OnPurchaseTapped()
        {
            _controller.OnPurchaseTapped();
        }
        #endregion
    }
}
