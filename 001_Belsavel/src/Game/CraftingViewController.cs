/*
 * Drives the crafting dialog of one department building. It opens and closes the shared
 * "CraftingDialog" view and fills two parts of it: a centred row of craftable items taken from the
 * department's craft list, and a row of queue slots built from the user's craft-queue state. It
 * also turns the child controllers' taps and drops into enqueue, collect and navigation actions.
 * Present queues ShowView, whose load callback attaches the enqueued and stored event handlers and
 * creates the three controller lists; OnViewDismiss undoes all of that. RefreshQueueSlots records
 * the first empty unlocked slot and the first running slot, which BeginCraft, PerformCraft,
 * HasActiveSlot and the highlight methods read until the next refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.InputHandling;

using Belsavel.CellBoard;
using Belsavel.Crafting;
using Belsavel.Game.Items;
using Belsavel.GlobalCraftQueue;
using Belsavel.Items;
using Belsavel.Audio;
using Belsavel.Rewards;
using CraftDictionaryMessage = Belsavel.Game.AppCraftList;
using GlobalCraftQueueDictionaryMessage = Belsavel.Game.AppGlobalCraftQueueList;
using UserGlobalCraftQueueDictionaryMessage = Belsavel.GlobalCraftQueue.UserGlobalCraftQueueList;

namespace Belsavel.Game
{
    public class CraftingViewController : IContextualCellViewController, ICraftNavigationSubscriber, IConfigurable<MonoBehaviour>, IViewEventSubscriber, IViewDismissSubscriber
    {
        #region Private members
        private CraftingView _craftingView;
        private ReusableView _reusableView;
        private PresentViewRequest _presentViewRequest;
        /// <summary>
        /// Queue slot controllers, index-aligned with the view's QueueSlotViews and reused by every
        /// refresh until ClearLists empties them.
        /// </summary>
        private List<CraftingQueueSlotViewController> _craftingQueueSlotViewControllers;
        /// <summary>
        /// Item controllers for the even-count layout. Each of the two item lists stays
        /// index-aligned with its own layout's view objects, and only the list chosen by
        /// _evenCraftCount is in use after a refresh.
        /// </summary>
        private List<CraftingItemViewController> _craftingItemViewControllersEven;
        private List<CraftingItemViewController> _craftingItemViewControllersOdd;
        /// <summary>
        /// Set by RefreshQueueSlots to the first unlocked slot holding no craft. Null means no free
        /// slot, which BeginCraft reports as a full queue and HighlightNextCraft skips.
        /// </summary>
        private CraftingQueueSlotViewController _firstEmptySlotView = null;
        private TouchEatingViewController _touchEatingViewController;
        /// <summary>
        /// Craft waiting for PerformCraft. It is kept while the NeedParts dialog is open so that
        /// its callback crafts the same id, and it is reset to 0 afterwards.
        /// </summary>
        private int _craftId = 0;
        public int highlightedCraftId = 0;
        /// <summary>
        /// One-shot request: the next RefreshQueueSlots passes it to reused slot controllers and
        /// then clears it.
        /// </summary>
        private bool _shouldAnimateSlots = false;
        /// <summary>
        /// Set by ReceiveCraft so that the stored event from that collect refreshes only the item
        /// views, leaving the queue slots as they are during the collect animation.
        /// </summary>
        private bool _animateStoreCraft = false;
        private DepartmentEntityBehaviour _departmentBehaviour;
        private string kOpenIndustryAudioPrefix = "tapIndustry";
        /// <summary>
        /// Slot index to flag as newly unlocked on the next RefreshQueueSlots; -1 flags none.
        /// </summary>
        private int _newSlotIndex = -1;
        /// <summary>
        /// Queue index of the first craft with time remaining, or the queue length when none is
        /// running. A queue count less than or equal to this value therefore means idle.
        /// </summary>
        private int _firstNonCompleteQueueSlot = -1;
        /// <summary>
        /// True when the number of shown crafts is even. It picks EvenItemViews and its controller
        /// list; false picks the odd pair.
        /// </summary>
        private bool _evenCraftCount = true;
        /// <summary>
        /// Index of the first active item view from the last RefreshItemViews.
        /// </summary>
        private int _craftingIndicesStart = 0;

        #endregion
        #region Public China members
        public static bool autoCollect = false;
        /// <summary>
        /// When set, RefreshQueueSlots counts one slot fewer as unlocked and marks no slot
        /// Purchasable.
        /// </summary>
        public static bool HidePurchaseButton = false;
        #endregion
        #region Main API surface
        public bool IsViewShown { get { return _craftingView != null; } }
        public int FirstNonCompleteQueueSlot { get { return _firstNonCompleteQueueSlot; } }

        /// <summary>
        /// The dialog is built in ShowView's load callback, so IsViewShown stays false until that
        /// callback has run.
        /// </summary>
        public void Present()
        {
            _presentViewRequest = new PresentViewRequest(ShowView, ViewPresentation.Immediate);
            _presentViewRequest.Push();
        }

        /// <summary>
        /// Cancelling the request keeps a dialog that has not loaded yet from appearing. A loaded
        /// dialog is hidden here, and its teardown is left to OnViewDismiss. The department is
        /// deselected only while it is still the selection.
        /// </summary>
        public void Dismiss()
        {
            _presentViewRequest.Cancel();
            if (_reusableView != null)
            {
                _reusableView.Hide();
                if (_departmentBehaviour != null && SelectionManager.Instance.IsSelected(_departmentBehaviour.gameObject))
                {
                    SelectionManager.Instance.Deselect();
                }
            }
        }

        /// <summary>
        /// With the dialog open, a new department is redrawn in place at once. Otherwise ShowView
        /// and later refreshes read it when they run.
        /// </summary>
        public void Configure(MonoBehaviour data)
        {
            _departmentBehaviour = (DepartmentEntityBehaviour)data;
            if (_craftingView != null)
            {
                RefreshUI();
            }
        }

        /// <summary>
        /// Reverses ShowView: it pops the HUD state pushed there, detaches the queue events and
        /// dismisses every child controller. Input is re-enabled in case an animation had blocked
        /// it. The close log reads _departmentBehaviour, so a department must still be set.
        /// </summary>
        public void OnViewDismiss(GameObject view)
        {
            HUDStack.Instance.Remove(HUDStack.WorldEventState.Hidden);
            RemoveListeners();
            ClearLists();
            _presentViewRequest.Remove();
            SetInteractionEnabled(true);
            _craftingView = null;
            if (_reusableView != null)
            {
                _reusableView.UnsubscribeToViewEvents(this);
                _reusableView = null;
            }
            CoreLoopTrackUtils.LogCore("GameActions", "Close", "Industry", "Factory",
                _departmentBehaviour.BuildingItemId.ToString(), string.Empty, string.Empty);
        }

        #region MonoBehaviour
        void OnDestroy()
        {
            RemoveListeners();
        }
        #endregion
        #endregion
        #region Presentation
        /// <summary>
        /// The sound and the open log run as soon as the load is requested. The setup waits for the
        /// view: the lists are created anew on each show, and HUD, listeners and subscription are
        /// paired with OnViewDismiss. The sound key is the prefix followed by the department cell
        /// item's SubCategory.
        /// </summary>
        private void ShowView()
        {
            _presentViewRequest.ViewLoadRequest = ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("CraftingDialog",
                (ReusableView reusableView) =>
            {
                HUDStack.Instance.Push(HUDStack.WorldEventState.Hidden);
                AddListeners();
                _craftingItemViewControllersEven = new List<CraftingItemViewController>();
                _craftingItemViewControllersOdd = new List<CraftingItemViewController>();
                _craftingQueueSlotViewControllers = new List<CraftingQueueSlotViewController>();
                _reusableView = reusableView;
                _craftingView = _reusableView.GetComponent<CraftingView>();
                _craftingView.Configure(this);
                _reusableView.Show();
                _reusableView.SubscribeToViewEvents(this);
            });
            Cell cell = Cell.GetCellWithCellId(_departmentBehaviour.CellId);
            AudioController.Instance.PlaySFXForAction(kOpenIndustryAudioPrefix + cell.item.SubCategory, 1f);
            CoreLoopTrackUtils.LogCore("GameActions", "Open", "Industry", "Factory",
                _departmentBehaviour.BuildingItemId.ToString(), string.Empty, string.Empty);
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Needs the lists created in ShowView. Emptying them makes the next refresh build new
        /// controllers for every slot and item view.
        /// </summary>
        public void ClearLists()
        {
            for (int i = 0; i < _craftingQueueSlotViewControllers.Count; ++i)
            {
                _craftingQueueSlotViewControllers[i].Dismiss();
            }
            for (int i = 0; i < _craftingItemViewControllersEven.Count; ++i)
            {
                _craftingItemViewControllersEven[i].Dismiss();
            }
            for (int i = 0; i < _craftingItemViewControllersOdd.Count; ++i)
            {
                _craftingItemViewControllersOdd[i].Dismiss();
            }
            _craftingQueueSlotViewControllers.Clear();
            _craftingItemViewControllersEven.Clear();
            _craftingItemViewControllersOdd.Clear();
        }

        /// <summary>
        /// Item views are rebuilt before queue slots, and the view refreshes last once both are in
        /// place.
        /// </summary>
        public void RefreshUI()
        {
            _animateStoreCraft = false;
            // This must run while _firstEmptySlotView still points at the previously highlighted
            // slot, because unhighlighting goes through it; the slot reference is dropped on the
            // next line.
            UnHighlightNextCraft();
            _firstEmptySlotView = null;
            RefreshItemViews();
            RefreshQueueSlots();
            _craftingView.RefreshUI();
        }

        /// <summary>
        /// Rebuilds the queue row and sets _firstNonCompleteQueueSlot and _firstEmptySlotView. Only
        /// crafts with time remaining are shown, packed from slot 0. Only the first min(view count,
        /// maxQueueSlots) slot views are active.
        /// </summary>
        public void RefreshQueueSlots()
        {
            List<GameObject> queueSlotViewObjects = _craftingView.QueueSlotViews;
            _firstNonCompleteQueueSlot = -1;
            int craftQueueId = _departmentBehaviour.CraftQueueId;
            IGlobalCraftQueueMessage globalCraftQueue = GlobalCraftQueueDictionaryMessage.Instance.LoadById(craftQueueId);
            int maxQueueSlots = globalCraftQueue.BaseGlobalCraftQueue.maxQueueSlots;
            UserGlobalCraftQueueMessage userCraftQueue = UserGlobalCraftQueueDictionaryMessage.Instance.LoadByCraftQueueId(_departmentBehaviour.CraftQueueId);
            int unlockedSlots = userCraftQueue.unlockedSlots;
            if (HidePurchaseButton)
            {
                // Pulls the boundary down by one, so the slot that would have been Purchasable
                // becomes a locked slot instead.
                unlockedSlots--;
            }
            List<UserGlobalCraftStateMessage> activeSlotItems = new List<UserGlobalCraftStateMessage>();
            // Finished crafts are left out, so the shown crafts start at slot 0 whatever their
            // original queue index. Example: entries finished, running, running give
            // _firstNonCompleteQueueSlot 1 and activeSlotItems of length 2.
            for (int i = 0; i < userCraftQueue.queueCrafts.Count; ++i)
            {
                long timeRemaining = GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().TimeRemainingUntilSlotFinishes(craftQueueId, i, TimeUtils.Now);
                if (timeRemaining > 0)
                {
                    if (_firstNonCompleteQueueSlot < 0)
                    {
                        _firstNonCompleteQueueSlot = i;
                    }
                    activeSlotItems.Add(userCraftQueue.queueCrafts[i]);
                }
            }
            // Nothing is running, so the first non-complete index becomes the queue length.
            // SetFirstSlotIdle, HasActiveSlot and PerformCraft all compare the count against it.
            if (_firstNonCompleteQueueSlot < 0)
            {
                _firstNonCompleteQueueSlot = userCraftQueue.queueCrafts.Count;
            }
            _craftingView.SetFirstSlotIdle(userCraftQueue.queueCrafts.Count <= _firstNonCompleteQueueSlot);
            _firstEmptySlotView = null;
            int slotIndex = 0;
            // Example: with 3 unlocked slots, 2 running crafts and maxQueueSlots 5, slot 0 is
            // Active, slot 1 Queued, slot 2 Empty, slot 3 Purchasable, and slot 4 Empty with the
            // slotIndex > unlockedSlots flag set.
            for (; slotIndex < Mathf.Min(queueSlotViewObjects.Count, maxQueueSlots); slotIndex++)
            {
                queueSlotViewObjects[slotIndex].SetActive(true);
                QueueSlotState queueItemState = QueueSlotState.Empty;
                if (slotIndex == 0 && activeSlotItems.Count > 0)
                {
                    queueItemState = QueueSlotState.Active;
                } else if (slotIndex < activeSlotItems.Count && slotIndex < unlockedSlots)
                {
                    queueItemState = QueueSlotState.Queued;
                } else if (slotIndex == unlockedSlots && !HidePurchaseButton)
                {
                    queueItemState = QueueSlotState.Purchasable;
                }

                AppCraftMessage craft = null;
                UserGlobalCraftStateMessage item;
                // Slots past the running crafts keep a null craft, and that null is what marks
                // them as empty below.
                if (slotIndex < (int) activeSlotItems.Count)
                {
                    item = activeSlotItems[slotIndex];
                    craft = CraftDictionaryMessage.Instance.LoadById(item.craftId);
                }

                CraftingQueueSlotViewController queueSlot = null;
                // Reused controllers are reconfigured and given the new-slot and animate flags.
                // Newly built controllers exist only on the first refresh after a show and receive
                // neither flag.
                if (slotIndex < _craftingQueueSlotViewControllers.Count)
                {
                    queueSlot = _craftingQueueSlotViewControllers[slotIndex];
                    queueSlot.Configure(craft, queueItemState, craftQueueId,
                        slotIndex > unlockedSlots,
                        slotIndex == 0,
                        slotIndex == _newSlotIndex,
                        _shouldAnimateSlots);
                    queueSlot.ReloadData();
                }
                else
                {
                    queueSlot = new CraftingQueueSlotViewController(queueSlotViewObjects[slotIndex], craft, queueItemState, craftQueueId,
                        slotIndex > unlockedSlots,
                        slotIndex == 0,
                        this);
                    CraftingQueueSlotViewController.Present(queueSlot);
                    _craftingQueueSlotViewControllers.Add(queueSlot);
                }
                // Only an unlocked slot with no craft can take a new craft; the lowest such slot
                // is kept.
                if (slotIndex < unlockedSlots && craft == null && _firstEmptySlotView == null)
                {
                    _firstEmptySlotView = queueSlot;
                }
            }
            
            // Slot views past maxQueueSlots are hidden, and they get no controllers.
            for (; slotIndex < queueSlotViewObjects.Count; ++slotIndex)
            {
                queueSlotViewObjects[slotIndex].SetActive(false);
            }
            _newSlotIndex = -1; // Reset index so we don't animate the same slot twice
            // The animation request is likewise spent by this refresh.
            _shouldAnimateSlots = false;
        }

        /// <summary>
        /// Shows every craft up to and including the first locked one, centred in whichever layout
        /// matches the shown count's parity. Controllers are reused by view index.
        /// </summary>
        public void RefreshItemViews()
        {
            List<int> itemCraftIds = _departmentBehaviour.CraftIdListDatasource.CraftIdList();
            // Holds the index of the last shown craft, so one more craft than this value is shown.
            // It defaults to the last craft when all are unlocked, and it is -1 for an empty list.
            int countToDisplay = itemCraftIds.Count - 1;

            for (int i = 0; i < itemCraftIds.Count; ++i)
            {
                AppCraftMessage craft = CraftDictionaryMessage.Instance.LoadById(itemCraftIds[i]);
                if (craft == null)
                {
                    continue;
                }
                // Stops at the first locked craft, which stays visible as the next one to unlock.
                // Ids with no craft data are passed over without ending the scan.
                if (!craft.IsUnlocked())
                {
                    countToDisplay = i;
                    break;
                }
            }

            List<CraftingItemViewController> itemViews = null;
            List<GameObject> itemViewObjects = null;
            // Parity is that of the shown count, countToDisplay + 1. Example: 4 unlocked crafts
            // give countToDisplay 3, and 3 % 2 == 1 selects the even layout. An empty list gives
            // -1 % 2 == -1, which selects the odd layout.
            _evenCraftCount = (countToDisplay % 2) == 1;
            _craftingView.SetCraftCountEven(_evenCraftCount);
            if (_evenCraftCount)
            {
                itemViewObjects = _craftingView.EvenItemViews;
                itemViews = _craftingItemViewControllersEven;
            }
            else
            {
                itemViewObjects = _craftingView.OddItemViews;
                itemViews = _craftingItemViewControllersOdd;
            }

            int itemViewIndex = 0;
            // Centres the shown crafts using integer division. Example: 6 even views and
            // countToDisplay 3 give start 1 and end 4, so views 1 to 4 show crafts 0 to 3. With
            // countToDisplay -1, start equals end + 1 and no view is active.
            int craftingInidicesStart = (itemViewObjects.Count - countToDisplay) / 2;
            int craftingIndicesEnd = craftingInidicesStart + countToDisplay;
            _craftingIndicesStart = craftingInidicesStart;
            for (; itemViewIndex < itemViewObjects.Count; itemViewIndex++)
            {
                // The upper bound is end + 1 because countToDisplay is a last index rather than a
                // count.
                bool objectIsActive = ((itemViewIndex >= craftingInidicesStart) &&
                                      (itemViewIndex < craftingIndicesEnd + 1));
                itemViewObjects[itemViewIndex].SetActive(objectIsActive);
                if (objectIsActive)
                {
                    AppCraftMessage craft = null;
                    craft = CraftDictionaryMessage.Instance.LoadById(itemCraftIds[itemViewIndex - craftingInidicesStart]);
                    if (craft == null)
                    {
                        // A view whose craft has no data stays active but is neither configured
                        // nor given a controller.
                        continue; 
                    }
                    bool highlightedItem = false;
                    highlightedItem = (_departmentBehaviour.HighlightedItemId == craft.ProductItemId);

                    CraftingItemViewController itemView = null;
                    if (itemViewIndex < itemViews.Count)
                    {
                        itemView = itemViews[itemViewIndex];
                        itemView.Configure(craft, highlightedItem);
                        itemView.ReloadData();
                    }
                    else
                    {
                        itemView = new CraftingItemViewController(itemViewObjects[itemViewIndex], craft, this, highlightedItem);
                        CraftingItemViewController.Present(itemView);
                        itemViews.Add(itemView);
                    }
                }
                else if (itemViewIndex >= itemViews.Count)
                {
                    CraftingItemViewController itemView = new CraftingItemViewController(itemViewObjects[itemViewIndex], null, this, false);
                    itemViews.Add(itemView);
                }
            }
        }
        #endregion

        #region EventListeners

        private void AddListeners()
        {
            GlobalCraftQueueManager.OnGlobalCraftEnqueued += HandleCraftQueueUpdated;
            GlobalCraftQueueManager.OnGlobalCraftStored += HandleOnGlobalCraftStored;
        }

        private void RemoveListeners()
        {
            GlobalCraftQueueManager.OnGlobalCraftEnqueued -= HandleCraftQueueUpdated;
            GlobalCraftQueueManager.OnGlobalCraftStored -= HandleOnGlobalCraftStored;
        }

        private void HandleCraftQueueUpdated(int craftQueueId, int unused)
        {
            RefreshUI();
        }

        /// <summary>
        /// Uses the flag ReceiveCraft set, then clears it, so any other stored event redraws the
        /// whole dialog.
        /// </summary>
        private void HandleOnGlobalCraftStored(int craftQueueId, int unused)
        {
            if (_animateStoreCraft)
            {
                RefreshItemViews();
                _animateStoreCraft = false;
            }
            else
            {
                RefreshUI();
            }
        }

        #endregion

        #region ICraftNavigationSubscriber 

        /// <summary>
        /// A craft item this department's queue can make is highlighted in place. Any other craft
        /// suspends this dialog and goes to a building that makes it. Base goods close the dialog
        /// and go to a raw goods slot. Other item kinds do nothing.
        /// </summary>
        public void OnNavigateToSourceBuilding(int itemId)
        {
            IAppItem item = ItemFactory.LoadById<IAppItem>(itemId);
            if (item.IsCraft)
            {
                if (CanCraftProductId(itemId))
                {
                    HighlightCraftWithProduct(itemId);
                }
                else
                {
                    CraftingNavigationManager.Instance.SuspendDialog(_departmentBehaviour.gameObject);
                    GameActionGoToCraftEntityForProduct goToProductAction = new GameActionGoToCraftEntityForProduct(itemId, true);
                    goToProductAction.Execute();
                }
            }
            else if (item.IsBaseGoods)
            {
                NavigateToBaseGoodsProducer();
            }
        }
        #endregion

        #region ICraftingCommands
        
        public ulong CellId
        {
            get
            {
                if (_departmentBehaviour == null)
                {
                    return 0;
                }
                return _departmentBehaviour.CellId;
            }
        }
        
        public int CraftQueueId
        {
            get
            {
                if (_departmentBehaviour == null)
                {
                    return 0;
                }
                return _departmentBehaviour.CraftQueueId;
            }
        }
        
        /// <summary>
        /// Reads _firstNonCompleteQueueSlot from the last RefreshQueueSlots, not live timers, so a
        /// craft that has finished since then still counts as active.
        /// </summary>
        public bool HasActiveSlot()
        {
            UserGlobalCraftQueueMessage userCraftQueue = UserGlobalCraftQueueDictionaryMessage.Instance.LoadByCraftQueueId(_departmentBehaviour.CraftQueueId);
            bool result = userCraftQueue.queueCrafts.Count > _firstNonCompleteQueueSlot;
            return result;
        }

        /// <summary>
        /// Marks the slot at the current unlockedSlots index, the one shown as Purchasable, so the
        /// next RefreshQueueSlots flags it as new. Example: with 3 unlocked, slot 3 is flagged.
        /// </summary>
        public void NewSlotUnlocked()
        {
            UserGlobalCraftQueueMessage userCraftQueue = UserGlobalCraftQueueDictionaryMessage.Instance.LoadByCraftQueueId(_departmentBehaviour.CraftQueueId);
            _newSlotIndex = userCraftQueue.unlockedSlots;
        }

        /// <summary>
        /// True when any queue that makes this product is the department's own queue.
        /// </summary>
        private bool CanCraftProductId(int itemId)
        {
            List<IGlobalCraftQueueMessage> globalCraftQueues = GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().GlobalCraftQueueIdForProductItemId(itemId);
            for (int i = 0; i < globalCraftQueues.Count; ++i)
            {
                if (_departmentBehaviour.CraftQueueId == globalCraftQueues[i].BaseGlobalCraftQueue.id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Highlights the item views whose craft makes this product and unhighlights the others in
        /// the current layout. Example: start 1, 4 crafts and 6 controllers run i from 0 to 3 and
        /// touch views 1 to 4.
        /// </summary>
        private void HighlightCraftWithProduct(int productId)
        {
            List<int> craftIds = _departmentBehaviour.CraftIdListDatasource.CraftIdList();
            List<CraftingItemViewController> itemViews = null;
            if (_evenCraftCount)
            {
                itemViews = _craftingItemViewControllersEven;
            }
            else
            {
                itemViews = _craftingItemViewControllersOdd;  
            }

            // Item views are indexed by position in the craft list plus the start offset of the
            // centred row, so the loop is bounded by whichever list runs out first.
            for (int i = Mathf.Max(0, -_craftingIndicesStart); i < Mathf.Min(craftIds.Count, itemViews.Count - _craftingIndicesStart); ++i)
            {
                AppCraftMessage craft =
                    CraftDictionaryMessage.Instance.LoadById(craftIds[i]);
                if (craft != null)
                {
                    var itemView = itemViews[i + _craftingIndicesStart];
                    itemView.SetHighlighted(craft.ProductItemId == productId);
                }
            }
        }
        
        public void OnBaseGoodsPressed()
        {
            NavigateToBaseGoodsProducer();
        }
        
        /// <summary>
        /// The dialog is dismissed before the raw goods action runs.
        /// </summary>
        private void NavigateToBaseGoodsProducer()
        {
            Dismiss();
            GameActionGoToBestRawGoodsSlot gotoRaw = new GameActionGoToBestRawGoodsSlot(GameActionGoToBestRawGoodsSlot.SelectionPreference.Idle, true, false);
            gotoRaw.Execute();
        }

        public bool ShouldShowNavigationArrows()
        {
            return CraftingNavigationManager.Instance.HasNextCraftBuilding(_departmentBehaviour.CellId, _departmentBehaviour.EntityId);
        }

        public string GetCraftingTitle()
        {
            int craftQueueId = _departmentBehaviour.CraftQueueId;
            IGlobalCraftQueueMessage globalCraftQueue = GlobalCraftQueueDictionaryMessage.Instance.LoadById(craftQueueId);
            return globalCraftQueue.BaseGlobalCraftQueue.name;
        }

        public string GetHeaderImagePath()
        {
            Cell cell = Cell.GetCellWithCellId(_departmentBehaviour.CellId);
            IAppItem appItem = ItemFactory.LoadById<IAppItem>(cell.ItemId);
            return "header_industry_" + appItem.SubCategory;
        }

        public RectTransform GetArrowTarget()
        {
            return _craftingView.GetBuildingTargetTransform() as RectTransform;
        }

        public void OnNextButtonTapped()
        {
            _shouldAnimateSlots = true;
            CraftingNavigationManager.Instance.NavigateToNextCraftingDepartment(_departmentBehaviour.CellId, _departmentBehaviour.EntityId);
            CoreLoopTrackUtils.LogCore("GameActions", "Tap", "Industry", "Navigation Arrow", "Right",
                string.Empty, string.Empty);
        }

        public void OnPreviousButtonTapped()
        {
            _shouldAnimateSlots = true;
            CraftingNavigationManager.Instance.NavigateToPreviousCraftingDepartment(_departmentBehaviour.CellId, _departmentBehaviour.EntityId);
            CoreLoopTrackUtils.LogCore("GameActions", "Tap", "Industry", "Navigation Arrow", "Left",
                string.Empty, string.Empty);
        }

        /// <summary>
        /// Returns true only when the craft was enqueued at once. With no free unlocked slot, it
        /// shows floating "queue full" text and returns false. With missing ingredients, it keeps
        /// the id and opens the NeedParts dialog, which calls PerformCraft back.
        /// </summary>
        public bool BeginCraft(int craftId)
        {
            AppCraftMessage craftMessage = CraftDictionaryMessage.Instance.LoadById(craftId);

            if (_firstEmptySlotView == null)
            {
                UISpaceFloatingTextViewController.Present( new UISpaceFloatingTextViewController ("FloatingText", _craftingView.QueuePosition(), AppSharedStrings.CraftingQueueFull, null, false));
                return false;
            }

            if (craftMessage.HasIngredients())
            {
                _craftId = craftId;
                PerformCraft();
                return true;
            }

            _craftId = craftId;

            // else build parts pg
            List<ConstructablePart> partsToBuy = new List<ConstructablePart>();

            // The parts list takes every part of the recipe at its full recipe quantity.
            for (int i = 0; i < craftMessage.BaseCraft.parts.Count; ++i)
            {
                CraftPartMessage part = craftMessage.BaseCraft.parts[i];
                ConstructablePart needPart = ConstructablePartFactory.GetFactory().MakeConstructablePart(part.itemId, part.quantity);
                partsToBuy.Add(needPart);
            }
            NeedPartsViewController.Present(new NeedPartsViewController(partsToBuy, _craftId, Belsavel.Core.ChangeEvents.BuyAllItemsChangeEventSource.CRAFTING, PerformCraft, AppSharedStrings.StartCraft, this, _departmentBehaviour.CellId), ViewPresentation.Immediate);
            CoreLoopTrackUtils.LogCore("GameActions", "View", "Industry", "Resource Needed",
                craftMessage.ProductItemId.ToString(), string.Empty, string.Empty);
            return false;
        }

        /// <summary>
        /// Enqueues the craft held in _craftId into the department's queue.
        /// </summary>
        public void PerformCraft()
        {
            AppCraftMessage craftMessage = CraftDictionaryMessage.Instance.LoadById(_craftId);

            if (_departmentBehaviour != null && craftMessage != null && craftMessage.ProductItemId == _departmentBehaviour.HighlightedItemId)
            {
                _departmentBehaviour.ClearHighlightedItemId();
            }

            bool animateEnqueue = false;
            UserGlobalCraftQueueMessage userCraftQueue = UserGlobalCraftQueueDictionaryMessage.Instance.LoadByCraftQueueId(_departmentBehaviour.CraftQueueId);
            // An idle queue means the new craft starts at once in slot 0, so the slot change is
            // animated.
            if (userCraftQueue.queueCrafts.Count <= _firstNonCompleteQueueSlot)
            {
                animateEnqueue = true;
            }

            // The flag is set before the enqueue call and cleared if the call fails. That way an
            // OnGlobalCraftEnqueued refresh animates only a real enqueue.
            _shouldAnimateSlots = animateEnqueue;
            if (!GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().EnqueueGlobalCraft(_departmentBehaviour.CraftQueueId, _craftId))
            {
                _shouldAnimateSlots = false;
            }

            _craftId = 0;
            AudioController.Instance.PlaySFXForAction("craftStart", 1f);
            CoreLoopTrackUtils.LogCore("GameActions", "Craft", "Industry", "Item",
                craftMessage.ProductItemId.ToString(), string.Empty, string.Empty);
        }
        
        /// <summary>
        /// Previews the craft in the slot it would fill, which is the first empty unlocked slot. A
        /// full queue does nothing here, but highlightedCraftId is set only when a slot exists.
        /// </summary>
        public void HighlightNextCraft(int craftId)
        {
            if (_firstEmptySlotView != null)
            {
                _firstEmptySlotView.HighlightCraft(craftId);
                highlightedCraftId = craftId;
                _craftingView.OnCraftHighlighted(_firstEmptySlotView.ParentObject);
            }
        }
        
        public void UnHighlightNextCraft()
        {
            highlightedCraftId = 0;
            if (_firstEmptySlotView != null)
            {
                _firstEmptySlotView.UnHighlightCraft();
                _craftingView.OnCraftUnhighlighted();
            }
        }
        
        public bool IsPositionInQueue(PointerEventData eventData)
        {
            return _craftingView.IsPositionInQueue(eventData);
        }
        
        /// <summary>
        /// A successful store plays the collect animation for the product's reward. On failure, the
        /// storage full dialog and a redraw follow only when storage is short of the product
        /// quantity; other failures leave the dialog unchanged.
        /// </summary>
        public void ReceiveCraft(int craftId, int slotIndex, GameObject originView)
        {
            // The flag is set before the store call, so a stored event for this collect refreshes
            // only the item views.
            _animateStoreCraft = true;
            AppCraftMessage craft = CraftDictionaryMessage.Instance.LoadById(craftId);
            if (GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().StoreGlobalCraft(_departmentBehaviour.CraftQueueId, slotIndex))
            {
                _craftId = craftId;
                IRewardDescriptor descriptor = new RewardDescriptor() { ItemId = craft.ProductItemId, ItemQuantity = craft.ProductItemQuantity };
                var reward = RewardFactoryManager.GetFactory().MakeRewardsWithDescriptor(descriptor).GetFirst();
                AnimateCollect(reward);
            }
            else
            {
                _animateStoreCraft = false;
                if (_departmentBehaviour.StorageAvailableForCraft(craftId) < craft.ProductItemQuantity)
                {
                    StorageFullViewController.Present(new StorageFullViewController(null, craft.ProductItemId), ViewPresentation.Immediate);
                    RefreshUI();
                }
            }
        }

        public void AnimateCollect(IReward reward)
        {
            _craftingView.AnimateReceivedItem(reward);
            AudioController.Instance.PlaySFXForAction("craftCollect", 1f);
            _craftId = 0;     
        }

        /// <summary>
        /// Blocks touches during the animation. ResetAnimation or OnViewDismiss lifts the block.
        /// </summary>
        public void AnimateCraftCompleted(int craftId, GameObject originView)
        {
            SetInteractionEnabled(false);
            AppCraftMessage craft = CraftDictionaryMessage.Instance.LoadById(craftId);
            _craftingView.AnimateCompletedItem(craft.GetProductItem().CellBoardItem.Thumbnail, originView);
        }

        /// <summary>
        /// The next queue refresh animates. The scale-out covers only the run of Queued slots
        /// directly after slot 0 and stops at the first slot in any other state.
        /// </summary>
        public void AnimateActiveCraftChanged()
        {
            _shouldAnimateSlots = true;
            for (int i = 1; i < _craftingQueueSlotViewControllers.Count; ++i)
            {
                CraftingQueueSlotViewController slotViewController = _craftingQueueSlotViewControllers[i];
                if (slotViewController.State != QueueSlotState.Queued)
                {
                    break;
                }
                _craftingQueueSlotViewControllers[i].AnimateScaleOut();
            }
        }

        /// <summary>
        /// Re-enables touches and resets the leading run of Active and Queued slots.
        /// </summary>
        public void ResetAnimation()
        {
            SetInteractionEnabled(true);
            for (int i = 0; i < _craftingQueueSlotViewControllers.Count; ++i)
            {
                CraftingQueueSlotViewController slotViewController = _craftingQueueSlotViewControllers[i];
                if (slotViewController.State != QueueSlotState.Queued &&
                    slotViewController.State != QueueSlotState.Active)
                {
                    break;
                }
                _craftingQueueSlotViewControllers[i].ResetAnimation();
            }
        }

        /// <summary>
        /// Returns the position of the slot just before the Purchasable one, or Vector3.zero when
        /// no slot is Purchasable. Example: states Active, Queued, Empty, Purchasable return slot
        /// 2's position.
        /// </summary>
        public Vector3 LastEmptySlotPosition()
        {

            for (int i = 0; i < _craftingQueueSlotViewControllers.Count - 1; ++i)
            {
                CraftingQueueSlotViewController slotViewController = _craftingQueueSlotViewControllers[i + 1];
                if (slotViewController.State == QueueSlotState.Purchasable)
                {
                    CraftingQueueSlotViewController lastSlot = _craftingQueueSlotViewControllers[i];
                    return lastSlot.ViewPosition;
                }
            }
            return Vector3.zero;
        }

        /// <summary>
        /// Acts only on the current layout's item views.
        /// </summary>
        public void ClearAllOtherArrows(CraftingItemViewController whiteListedController)
        {
            List<CraftingItemViewController> itemViews = null;
            if (_evenCraftCount)
            {
                itemViews = _craftingItemViewControllersEven;
            }
            else
            {
                itemViews = _craftingItemViewControllersOdd; 
            }
            for (int i = 0; i < itemViews.Count; ++i)
            {
                if (itemViews[i] != whiteListedController)
                {
                    itemViews[i].DismissPointingArrow();
                }
            }
        }
        #endregion

        /// <summary>
        /// Idempotent both ways. One touch-eating overlay above the UI is created when input is
        /// disabled, and it is dismissed and dropped when input is enabled.
        /// </summary>
        private void SetInteractionEnabled(bool enabled)
        {
            if (enabled == false)
            {
                if (_touchEatingViewController == null)
                {
                    _touchEatingViewController = new TouchEatingViewController(TouchEatingViewController.Type.AboveUI, 3);
                    TouchEatingViewController.Present(_touchEatingViewController);
                }
            }
            else
            {
                if (_touchEatingViewController != null)
                {
                    _touchEatingViewController.Dismiss();
                    _touchEatingViewController = null;
                }
            }
        }
    }
}
