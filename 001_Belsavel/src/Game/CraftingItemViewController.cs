/*
 * Drives one cell of the crafting list. It loads a "CraftCell" prefab under the parent object and
 * hands itself to that view as both data source and delegate, so the view reads the craft id, lock
 * state, thumbnail and badges from the held craft message. Pointer and drag events from the view
 * come back here. Pressing shows a pointing arrow toward a target the parent
 * CraftingViewController supplies. Dragging over the queue asks the parent to highlight the craft,
 * and releasing there asks the parent to begin it. The arrow and its timed auto-dismiss are kept
 * in two fields, so every path that hides the arrow also cancels any pending timer.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.UI;
using Belsavel.Currency;
using Belsavel.Core;
using Belsavel.Crafting;
using Belsavel.Items;
using Belsavel.CellBoard;
using UnityEngine.EventSystems;
using System;
using Belsavel.Quests;
using Belsavel.Game.WorldEvent;

namespace Belsavel.Game
{
    /// Controller for the crafting item view.
    public class CraftingItemViewController : ICraftingItemViewDataSource, ICraftingItemViewDelegate
    {
        #region Private variables

        private GameObject _parentObject;
        private AppCraftMessage _craftItem;

        private CraftingItemView _view;

        private CraftingViewController _parentController;

        private bool _isHighlighted;
        private CraftingTooltipViewController _tooltipViewController;

        private PointingArrowViewController _arrowController;
        private CoroutineHelper _arrowDismissHelper;

        #endregion

        #region Construction/destruction

        /// <summary>
        /// Only stores state; no view exists until Present is called and the prefab finishes
        /// loading.
        /// </summary>
        public CraftingItemViewController(GameObject inParent, AppCraftMessage craftItem, CraftingViewController parent, bool isHighlighted = false)
        {
            _parentObject = inParent;
            _craftItem = craftItem;
            _parentController = parent;
            _isHighlighted = isHighlighted;
        }

        public static void Present( CraftingItemViewController controller )
        {
            controller.ShowView();
        }

        private void ShowView()
        {
            // The view is assigned in the load callback, so _view stays null until then. During
            // that time SetHighlighted only stores the flag, and ReloadData starts another load
            // instead of configuring.
            PrefabLoader.InstantiateOnObject(_parentObject, "CraftCell", (panel) =>
            {
                _view = panel.GetComponent<CraftingItemView>();

                ReloadData();
            });
        }

        /// <summary>
        /// Swaps the craft and highlight without touching the view; the cell shows them on the next
        /// ReloadData.
        /// </summary>
        public void Configure(AppCraftMessage craftItem, bool isHighlighted = false)
        {
            _craftItem = craftItem;
            _isHighlighted = isHighlighted;
        }

        /// <summary>
        /// Cleans up the view before dismissing the arrow, which also stops the auto-dismiss timer.
        /// It then returns the object through PrefabLoader under the same "CraftCell" key used to
        /// load it, and drops the parent reference.
        /// </summary>
        public void Dismiss()
        {
            if (_view != null)
            {
                _view.Cleanup();

                DismissPointingArrow();

                Belsavel.Core.PrefabLoader.DestroyObject(_view.gameObject, "CraftCell");

                _view = null;
                _parentController = null;
            }
        }

        /// <summary>
        /// The three order checks below ask the requirement tracker whether the product item still
        /// has an unmet requirement under a given source key.
        /// </summary>
        private bool IsInTimedOrder
        {
            get { return RequiredItemsTrackerManager.HasRemainingRequirementForKey(_craftItem.ProductItemId, "TimedOrderSystem"); }
        }

        private bool IsInOrder
        {
            get { return RequiredItemsTrackerManager.HasRemainingRequirementForKey(_craftItem.ProductItemId, "Businesses"); }
        }

        private bool IsInRepairOrderSet
        {
            get { return RequiredItemsTrackerManager.HasRemainingRequirementForKey(_craftItem.ProductItemId, "RepairOrderSetSystem"); }
        }

        private bool IsInQuest
        {
            get
            {
                // Sums what active quests still need of this item over start-craft, harvest-craft
                // and item-gain tasks; any positive total counts as in a quest.
                int amountNeeded = AppQuestUtils.RemainingItemsNeededAcrossActiveQuests(
                    new QuestTaskType[] { QuestTaskType.QuestTaskStartCraft, 
                                          QuestTaskType.QuestTaskHarvestCraft, 
                                          QuestTaskType.QuestTaskItemGain }, _craftItem.ProductItemId);
                return amountNeeded > 0;
            }
        }

        private bool IsInWorldEvent
        {
            get
            {
                IAppWorldEventManager worldEventManager = AppWorldEventManagerFactory.GetAppWorldEventManager();
                return worldEventManager.IsRequiredForWorldEventLoot(GameContextModel<AppConstantsMessage, AppConstants>.Instance.CraftingFeatureKey, _craftItem.ProductItemId, false);
            }
        }

        public void SetHighlighted(bool highlighted)
        {
            _isHighlighted = highlighted;

            if (_view != null)
            {
                _view.SetHighlighted(highlighted);
            }
        }

        /// <summary>
        /// When no view is loaded yet, this starts the load, and the load callback calls ReloadData
        /// again, which then takes the configure branch.
        /// </summary>
        public void ReloadData()
        {
            if (_view == null)
            {
                ShowView();
            }
            else
            {
                _view.Configure(
                    new CraftingItemViewConfig
                    {
                        Delegate = this,
                        DataSource = this,
                    });
            }
        }

        #endregion

        #region  CraftingItemViewDataSource  Methods

        /// <summary>
        /// The data source members treat a null craft as an empty cell: id 0, hidden, locked, not
        /// ready and with an empty image name.
        /// </summary>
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

        public bool IsHidden
        {
            get
            {
                return (_craftItem == null);
            }
        }

        public bool IsLocked
        {
            get
            {
                if (_craftItem == null)
                {
                    return true;
                }

                return !_craftItem.IsUnlocked();
            }
        }

        public bool IsHighlighted
        {
            get
            {
                return _isHighlighted;
            }
        }

        public bool AreIngredientsReady
        {
            get
            {
                // Locked crafts never report ready, even when the ingredients are in storage.
                if (_craftItem == null || IsLocked)
                {
                    return false;
                }

                return _craftItem.HasIngredients();
            }
        }

        public string ImageName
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

        public string InWorldEventBadgeImageName
        {
            get
            {
                IAppWorldEventManager worldEventManager = AppWorldEventManagerFactory.GetAppWorldEventManager();
                return worldEventManager.BadgeImageName;
            }
        }

        /// <summary>
        /// World event and timed order are added unconditionally, and each later badge only while
        /// the set holds fewer than two, so at most two badges show, in priority order. Example: an
        /// item in a timed order, a business order and a quest gives TimedOrder, then Order at
        /// count 1, and Quest is skipped at count 2.
        /// </summary>
        public HashSet<CraftingItemView.BadgeType> GetBadgeTypes()
        {
            var badgeTypes = new HashSet<CraftingItemView.BadgeType>();

            if (IsInWorldEvent)
            {
                badgeTypes.Add(CraftingItemView.BadgeType.WorldEvent);
            }

            if (IsInTimedOrder)
            {
                badgeTypes.Add(CraftingItemView.BadgeType.TimedOrder);
            }

            if ((badgeTypes.Count < 2) && IsInRepairOrderSet)
            {
                badgeTypes.Add(CraftingItemView.BadgeType.RepairOrderSet);
            }

            if ((badgeTypes.Count < 2) && IsInOrder)
            {
                badgeTypes.Add(CraftingItemView.BadgeType.Order);
            }

            if ((badgeTypes.Count < 2) && IsInQuest)
            {
                badgeTypes.Add(CraftingItemView.BadgeType.Quest);
            }

            return badgeTypes;
        }

        public void ShowParent(bool show)
        {
            _parentObject.SetActive(show);
        }

        #endregion

        #region  Arrow Methods

        /// <summary>
        /// Creates an arrow only when none exists and the view is loaded, so repeated calls from
        /// drag updates never stack arrows.
        /// </summary>
        private void ShowPointingArrow()
        {
            if (_arrowController == null && _view != null)
            {
                // Initial position is on the artwork underneath the draggable view
                _arrowController = new PointingArrowViewController(_view.DragView, _parentController.GetArrowTarget());
                PointingArrowViewController.Present(_arrowController);
            }
        }

        public void DismissPointingArrow()
        {
            StopPointingArrowDismissCoroutine();

            if (_arrowController != null)
            {
                _arrowController.Dismiss();
                _arrowController = null;
            }
        }

        private void SetPointingArrowPulsing(bool pulsing)
        {
            if (_arrowController != null)
            {
                _arrowController.Pulsing = pulsing;
            }
        }

        /// <summary>
        /// The delay comes from the view's ArrowAutoDismissTime; when it elapses,
        /// DismissPointingArrow runs and clears the helper.
        /// </summary>
        private void StartPointingArrowDismissCoroutine()
        {
            if (_view == null)
            {
                return;
            }

            DelayedAction action = new DelayedAction(DismissPointingArrow, _view.ArrowAutoDismissTime);
            _arrowDismissHelper = CoroutineHelper.StartCoroutine(action.ProcessAfterDelay());
        }

        private void StopPointingArrowDismissCoroutine()
        {
            if (_arrowDismissHelper != null)
            {
                _arrowDismissHelper.Stop();
                _arrowDismissHelper = null;
            }
        }

        #endregion

        #region  CraftingItemViewDelegate  Methods

        /// <summary>
        /// Cancels any pending auto-dismiss and has the parent clear every other cell's arrow, then
        /// shows this cell's arrow pulsing.
        /// </summary>
        public void HandlePointerDown(PointerEventData eventData)
        {
            StopPointingArrowDismissCoroutine();
            _parentController.ClearAllOtherArrows(this);
            ShowPointingArrow();
            SetPointingArrowPulsing(true);
        }

        public void HandlePointerUp(PointerEventData eventData)
        {
            // Stops before starting so only one auto-dismiss timer is ever pending.
            StopPointingArrowDismissCoroutine();
            StartPointingArrowDismissCoroutine();
        }

        public void HandleDragBegin(PointerEventData eventData)
        {
            SetPointingArrowPulsing(false);
        }

        /// <summary>
        /// Over the queue, the arrow is hidden, and a highlight is requested only when the parent's
        /// highlighted id differs, so per-frame updates don't repeat it. Outside the queue, a
        /// non-zero highlighted id means something is highlighted: the arrow returns and the
        /// highlight is cleared.
        /// </summary>
        public void HandleDragUpdated(PointerEventData eventData)
        {
            if (_parentController.IsPositionInQueue(eventData))
            {
                DismissPointingArrow();

                if (_parentController.highlightedCraftId != CraftId)
                {
                    _parentController.HighlightNextCraft(CraftId);
                }
            }
            else
            {
                if (_parentController.highlightedCraftId != 0)
                {
                    ShowPointingArrow();
                    _parentController.UnHighlightNextCraft();
                }
            }
        }

        /// <summary>
        /// Clears the arrow and any highlight before deciding the outcome. Because of the
        /// short-circuit, BeginCraft is called only when the drop is over the queue, and a rejected
        /// craft plays the failure animation.
        /// </summary>
        public void HandleDragEnded(PointerEventData eventData)
        {
            DismissPointingArrow();
            if (_parentController.highlightedCraftId != 0)
            {
                _parentController.UnHighlightNextCraft();
            }

            if (_parentController.IsPositionInQueue(eventData) && _parentController.BeginCraft(CraftId))
            {
                _view.AnimateBeginCraft();
            }
            else
            {
                _view.AnimateFailedToCraft(eventData);
            }
        }

        /// <summary>
        /// Any tooltip still showing is dismissed first, so each cell keeps at most one tooltip.
        /// </summary>
        public void ShowTooltip(GameObject tooltipView, Direction? direction = null, bool locked = false)
        {
            if (_tooltipViewController != null && _tooltipViewController.IsShowing)
            {
                _tooltipViewController.Dismiss(); 
                _tooltipViewController = null;
            }
           
            _tooltipViewController = new CraftingTooltipViewController(tooltipView.transform as RectTransform, CraftId, direction, locked);
            CraftingTooltipViewController.Present(_tooltipViewController);
        }

        #endregion
    }
}
