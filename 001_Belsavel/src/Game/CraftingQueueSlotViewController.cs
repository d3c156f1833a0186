/*
 * Backs one crafting queue slot. It holds the craft message, slot state, queue id and animation
 * flags, loads a "CraftQueueCell" prefab, and feeds the view a config that combines these with the
 * unlock cost and remaining time from the global craft queue manager. It also handles the view's
 * taps. Speed-up and slot purchase check premium currency and show an upsell when the player is
 * short; otherwise they call the queue manager and notify the parent CraftingViewController. A
 * finished craft is collected at once or animated, depending on the static
 * CraftingViewController.autoCollect. Configure only stores new values, so ReloadData must follow
 * to push them to the view.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.Currency;
using Belsavel.GlobalCraftQueue;
using Belsavel.Crafting;

namespace Belsavel.Game
{
    public class CraftingQueueSlotViewController
    {
        #region Private variables

        private GameObject _parentObject;
        private AppCraftMessage _craftItem;

        private QueueSlotState _slotState;
        private int _queueId;
		private bool _shouldAnimateNewSlot;
		private bool _shouldAnimateSlot;
		private bool _isFirstSlot;

        private CraftingQueueSlotView _view;

        private CraftingViewController _parentController;

		private bool _isHidden = true;

        /// <summary>
        /// When set, every slot's SpeedUpCost returns this value instead of the computed cost.
        /// </summary>
        public static int? TutorialOverrideSpeedupCost = null;

        #endregion

        #region Construction/destruction

        public CraftingQueueSlotViewController(
            GameObject inParent, 
            AppCraftMessage craftItem, 
            QueueSlotState slotState, 
            int craftQueueId, 
            bool isHidden, 
            bool isFirstSlot,
            CraftingViewController parent)
        {
            _parentObject = inParent;
            _craftItem = craftItem;
            _slotState = slotState;
            _isFirstSlot = isFirstSlot;
            _queueId = craftQueueId;
            _isHidden = isHidden;
            _parentController = parent;
        }

        public GameObject ParentObject
        {
            get { return _parentObject;}
        }

        public QueueSlotState State
        {
            get { return _slotState; }
        }

        public static void Present(CraftingQueueSlotViewController controller)
        {
            controller.ShowView();
        }

        private void ShowView()
        {
            // Once the loaded view has been configured, the PrefabLoader component is removed from
            // the parent object.
            PrefabLoader.InstantiateOnObject(_parentObject, "CraftQueueCell", (panel) =>
            {
                _view = panel.GetComponent<CraftingQueueSlotView>();

                ReloadData();

                _parentObject.RemoveComponent<PrefabLoader>();
            });
        }

		public void Configure(AppCraftMessage craftItem, QueueSlotState slotState, int craftQueueId, bool isHidden, bool isFirstSlot, bool animateNewSlot, bool animateActiveSlot)
        {
            _craftItem = craftItem;
            _slotState = slotState;
            _queueId = craftQueueId;
            _isHidden = isHidden;
            _isFirstSlot = isFirstSlot;
			_shouldAnimateNewSlot = animateNewSlot;
			_shouldAnimateSlot = animateActiveSlot;
        }

        /// <summary>
        /// Releases the view through Cleanup, which stops its countdown, before destroying the
        /// instance and dropping the parent reference.
        /// </summary>
        public void Dismiss()
        {
            if (_view != null)
            {
                _view.Cleanup();

                GameObject.Destroy(_view.gameObject);

                _view = null;
                _parentController = null;
            }
        }

        #endregion

        #region CraftingQueueSlotViewDataSource Methods

        public int CraftId
        {
            get
            {
                if (_craftItem == null)
                {
                    return 0;
                }

                return _craftItem.BaseCraft.craftId;
            }
        }

        public string Thumbnail
        {
            get
            {
                if (_craftItem == null)
                {
                    return string.Empty;
                }

                return _craftItem.GetProductItem().CellBoardItem.Thumbnail;
            }
        }

        public int PurchaseCost
        {
            get
            {
                return GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().UnlockNextSlotCost(_queueId);
            }
        }
        /// <summary>
        /// Zero for an empty slot. Otherwise the queue manager computes it from this queue id, the
        /// parent's first non-complete slot and the current time.
        /// </summary>
        public long TimeLeft
        {
            get
            {
                if (_craftItem == null)
                {
                    return 0L;
                }

                return GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().TimeRemainingUntilSlotFinishes(_queueId, _parentController.FirstNonCompleteQueueSlot, TimeUtils.Now);
            }
        }

        /// <summary>
        /// Fraction of the craft already done, from the craft's maturity and the time left.
        /// Example: maturity 600 with 150 left gives (600 - 150) / 600 = 0.75.
        /// </summary>
        public float ProgressPercent
        {
            get
            {
                if (_craftItem == null)
                {
                    return 0;
                }
                float initialMaturity = _craftItem.GetMaturity();
                return (initialMaturity - TimeLeft )/ initialMaturity;
            }
        }

        /// <summary>
        /// The static override, when present, takes precedence over the fertilize cost for the
        /// remaining time.
        /// </summary>
        public int SpeedUpCost
        {
            get
            {
                return TutorialOverrideSpeedupCost.HasValue ? TutorialOverrideSpeedupCost.Value : _craftItem.BaseCraft.GetFertilizeCost(TimeLeft);
            }
        }

        public Vector3 ViewPosition
        {
            get
            {
                return _view.Position;
            }
        }
        #endregion

        public void RefreshSlotList()
        {
            _parentController.RefreshUI();
        }

        /// <summary>
        /// Needs a loaded view. It rebuilds the whole config, so the cost and image are queried
        /// fresh on each call.
        /// </summary>
        public void ReloadData()
        {
            _view.Configure(new CraftingQueueSlotViewConfig
            {
                isHidden = _isHidden,
                craftId = CraftId,
                imageName = Thumbnail,
                purchaseSlotCost = PurchaseCost,
                state = _slotState,
                shouldAnimateNewSlot = _shouldAnimateNewSlot,
                shouldAnimateSlot = _shouldAnimateSlot,
                isFirstSlot = _isFirstSlot,
                controller = this,
            });
        }

        public void ShowParent(bool show)
        {
            _parentObject.SetActive(show);
        }

        /// <summary>
        /// Looks up the craft by id in the craft dictionary; an unknown id leaves the slot
        /// unchanged.
        /// </summary>
        public void HighlightCraft(int craftId)
        {
            AppCraftMessage craft = GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.LoadById(craftId);

            if (craft != null)
            {
                _view.HighlightCraft(craft.GetProductItem().CellBoardItem.Thumbnail);
            }
        }

        public void UnHighlightCraft()
        {
            _view.UnHighlightCraft();
        }

		#region Callbacks

		/// <summary>
		/// Returns true only when the queue manager fertilizes the craft. A negative first
		/// non-complete slot, a failed fertilize or the upsell path all return false, and the view
		/// uses that to undo its completion flag.
		/// </summary>
		public bool OnSpeedUpTapped()
        {
            var currencyManager = LegacyCurrencyManagerFactory.GetCurrencyManager();
            // If we don't have enough gems, show upsell
            if (!currencyManager.CheckIfUserCanAfford(SpeedUpCost, CurrencyType.Premium))
            {
                AppUpsellManager.Instance.DisplayGemUpsellWithCellReselect(SpeedUpCost, _parentController.CellId, CraftId);
            }
            else
            {
                // Remove this craft from the queue
                int firstNonComplete = _parentController.FirstNonCompleteQueueSlot;
                // Short-circuit order matters: FertilizeGlobalCraft is never called with a
                // negative slot index.
                if (firstNonComplete >= 0 && GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().FertilizeGlobalCraft(_queueId, firstNonComplete))
                {
                    _parentController.ReceiveCraft(CraftId, firstNonComplete, _view.gameObject);
                    return true;
                }
            }

            return false;
        }

        public void OnPurchaseTapped()
        {
            var currencyManager = LegacyCurrencyManagerFactory.GetCurrencyManager();
            // If we don't have enough gems, show upsell
            if (!currencyManager.CheckIfUserCanAfford(PurchaseCost, CurrencyType.Premium))
            {
                AppUpsellManager.Instance.DisplayGemUpsellWithCellReselect(PurchaseCost, _parentController.CellId, _queueId);
            }
            else
            {
                // NewSlotUnlocked runs only on a successful unlock, but the UI refresh below runs
                // either way once the player can afford the cost.
                if (GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().UnlockNextSlot(_queueId))
                {
                    _parentController.NewSlotUnlocked();
                }
                _parentController.RefreshUI();
            }
        }
        
        /// <summary>
        /// Called by the view when its countdown ends; autoCollect chooses between collecting
        /// immediately and playing the completion animation.
        /// </summary>
        public void OnCraftComplete()
        {
            if(CraftingViewController.autoCollect)
            {
                _parentController.ReceiveCraft(CraftId, _parentController.FirstNonCompleteQueueSlot, _view.gameObject);
            }
            else
            {
                _parentController.AnimateCraftCompleted(CraftId, _view.gameObject);
            }
        }

        public void AnimateScaleOut()
        {
            _view.AnimateScaleOut();
        }

        public void ResetAnimation()
        {
            _view.ResetAnimation();
        }
        #endregion
    }
}
