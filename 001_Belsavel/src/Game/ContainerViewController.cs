/*
 * Drives the container dialog for one container cell, keeping cell state in ContainerCellBehaviour
 * and letting the dialog be recreated. Present queues a request that loads or reuses the dialog,
 * and the load callback records the first locked slot index and configures the view with this
 * controller as its data source. The collection view then asks for counts, sizes and per-slot
 * data, and each slot is configured as filled, empty, next available or locked, with the first
 * locked slot's view tracked for unlock animations. A pool of part view controllers lists the
 * parts for the next slot. BuyAll and UnlockSlot change the cell and start the unlock animation,
 * AnimatePartsSpent flies part icons into the first locked slot, and CleanupAnimation rebuilds the
 * dialog.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;
using Belsavel.InputHandling;
using Belsavel.CellBoard;
using Belsavel.UI;
using Belsavel.Items;
using Belsavel.Currency;
using Belsavel.Rewards.FlyingObject;
using Belsavel.Rewards;
using Belsavel.Game.Items;

namespace Belsavel.Game
{
    /// <summary>
    /// ContainerViewController handles divides the responsibilities for the cell vs view to provide a synchronized connection to both.
    /// Most of the logic is found in ViewController, while all state should be in ContainerCellBehaviour.
    /// Because the View can be destroyed and recreated, there should be no state stored directly in the View.
    /// </summary>
    public class ContainerViewController : IContextualCellViewController, IConfigurable<MonoBehaviour>, ICollectionElementDataProvider<IAppItem>, IViewControllerPoolDelegate<PartsNeededItemViewController>, ICollectionElementCallbackSubscriber, ICollectionViewDataProvider, IViewEventSubscriber, IViewShowBeginSubscriber, IViewDismissSubscriber
    {
        public bool NavigationEnabled
        {
            get
            {
                // Evaluated on every read: true when the navigation manager reports another cell
                // with this container's category and subcategory.
                return AppCellNavigationManager.Instance.HasNextCellWithCategory(_cellBehaviour.CellId, _cellBehaviour.ContainerModel.AppItem.CellBoardItem.Category, _cellBehaviour.ContainerModel.AppItem.CellBoardItem.SubCategory);
            }
        }

        #region IContextualCellViewController2

        public void Present()
        {
            // A new request is created on each call, replacing the previous reference, and
            // ShowView runs when the request is served.
            _presentViewRequest = new PresentViewRequest(ShowView, ViewPresentation.Immediate);
            _presentViewRequest.Push();
        }

        public void Dismiss()
        {
            // Requires Present to have run first, because _presentViewRequest is only assigned
            // there.
            _presentViewRequest.Cancel();

            if (_reusableView != null)
            {
                _reusableView.Hide();
                // the view was potentially destroyed at this point

                // if this cell was location independent, it can have no way of deselecting itself.
                if (_cellBehaviour != null && !_cellBehaviour.IsGameModeActive() &&  SelectionManager.Instance.IsSelected(_cellBehaviour.gameObject))
                {
                    SelectionManager.Instance.Deselect();
                }
            }
        }

        private void ShowView()
        {
            _presentViewRequest.ViewLoadRequest = ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("ContainerDialog",
                dialog =>
                {
                    // Captured before Configure, so the setup callbacks that follow compare
                    // element indices against the current unlocked count when they pick out the
                    // first locked slot.
                    _firstLockedSlotIndex = _cellBehaviour.UnlockedSlotsCount;

                    _reusableView = dialog;
                    _containerView = dialog.GetComponent<ContainerView>();
                    _containerView.Configure(this);
                    _containerView.ScrollTop();

                    dialog.gameObject.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                    dialog.SubscribeToViewEvents(this);
                    dialog.Show();
                } );
        }

        #endregion

        #region IConfigurable
        /// <summary>
        /// This function should be called every time a new ContainerViewController is created.
        /// </summary>
        /// <param name="data"></param>
        public void Configure(MonoBehaviour data)
        {
            // The cast means any other MonoBehaviour throws InvalidCastException. The pool is
            // created only once and kept across later configures. If a dialog has already been
            // loaded, it is refreshed right away, and the unlock slot is highlighted when the cell
            // asks for it and locked slots remain.
            _cellBehaviour = (ContainerCellBehaviour)data;
            if (_partsNeededViewControllerPool == null)
            {
                _partsNeededViewControllerPool = new ViewControllerPool<PartsNeededItemViewController>(this);
            }
            if (_containerView != null)
            {
                RefreshUI();
                if (_cellBehaviour.ShouldHighlightUnlockSlot && HasUpgrade)
                {
                    _containerView.HighlightUnlockSlot();
                }
            }
        }
        #endregion

        #region IViewShowBeginSubscriber (interface+implementation){
        public void OnViewShowBegin(UnityEngine.GameObject view)
        {
            // Rebuilds the part rows on every show, so they match the parts currently needed for
            // the next slot.
            _partsNeededViewControllerPool.Refresh();
            if (_cellBehaviour.ShouldHighlightUnlockSlot && HasUpgrade)
            {
                _containerView.HighlightUnlockSlot();
            }
        }
        #endregion

        #region IViewDismissSubscriber (interface+implementation){
        public void OnViewDismiss(UnityEngine.GameObject view)
        {
            // Clears the pool and removes the request before cleaning up the view and cell;
            // _containerView itself is kept and is not set to null.
            _partsNeededViewControllerPool.Clear();
            _presentViewRequest.Remove();

            if (_containerView != null)
            {
                _containerView.Cleanup();
            }
            // view is destroyed, remove references
            if (_reusableView != null)
            {
                _reusableView.UnsubscribeToViewEvents(this);
                _reusableView = null;
            }
            // mark cell as no longer dismissed
            if (_cellBehaviour != null)
            {
                _cellBehaviour.Cleanup();
            }
        }
        #endregion

        #region ICollectionViewDataProvider (interface+implementation){

        /// <summary>
        /// Returns the number of unlocked slots for the collection view.
        /// </summary>
        public int GetElementsCount()
        {
            return _cellBehaviour.SlotsCount;
        }

        public string GetElementName(int index)
        {
            return "ContainerCell";
        }

        public string GetStandinName(int index)
        {
            return "-------";
        }

        /// <summary>
        /// Every element has a fixed 160 by 160 size with no flexible growth, as the next methods
        /// also return.
        /// </summary>
        public Size GetElementSize(int index)
        {
            return _cellSize;
        }

        public Size GetElementMinSize(int index)
        {
            return _cellSize;
        }

        public int GetElementFlexibleWidth(int index)
        {
            return 0;
        }

        public int GetElementFlexibleHeight(int index)
        {
            return 0;
        }
        #endregion

        #region ICollectionElementCallbackSubscriber (interface+implementation) {

        /// <summary>
        /// Configures one slot from the cell's data. Empty slots get null image fields and zero
        /// counts, and a business item shows the schedule's maximum mastery stars instead of a
        /// per-item value. Exactly the slot at index ContainerItemCount is marked next available,
        /// and only when it is unlocked. For example, with 2 items and 4 unlocked slots index 2 is
        /// next available, but with 4 items and 4 unlocked slots index 4 is locked, so no slot is.
        /// </summary>
        public void OnSetupElement(ICollectionViewElement element)
        {
            ContainerItemView itemView = element as ContainerItemView;
            IAppItem item = GetElementData(element.Index);
            itemView.Configure( new ContainerItemViewConfig 
            {
                controller = this,
                prefabName = item != null ? item.UIImagePrefabName : null,
                itemImagePath = item != null ? item.CellBoardItem.Thumbnail : null,
                population = item != null ? item.Population : 0,
                masteryStars = (item != null && item.IsBusiness) ? MasteryStarUtils.GetMaxMasteryStarsFromMasteryStarsSchedule() : 0,
                isLocked = SlotIsLocked( element.Index ),
                isFilled = item != null,
                isNextAvailable = element.Index == _cellBehaviour.ContainerItemCount && !SlotIsLocked( element.Index ),
                isHouseContainer = _cellBehaviour.ContainerModel.AppItem.IsHouseContainer,
                isBusinessContainer = _cellBehaviour.ContainerModel.AppItem.IsBusinessContainer
            });
            // if this slot is the first locked slot, track it's reference
            if (element.Index == _firstLockedSlotIndex)
            {
                _firstLockedSlotView = itemView;
            }
        }
        /// <summary>
        /// Clearing the tracked reference when that slot is recycled means AnimateSlotUnlocked
        /// skips the animation instead of running it on a view that no longer shows that slot.
        /// </summary>
        public void OnCleanupElement(ICollectionViewElement element)
        {
            ContainerItemView itemView = element as ContainerItemView;
            // if the cleaned up this slot is the first locked slot, remove its reference
            if (element.Index == _firstLockedSlotIndex)
            {
                _firstLockedSlotView = null;
            }

            itemView.CleanUp();
        }
        #endregion

        #region ICollectionElementDataProvider (interface+implementation) {
        public IAppItem GetElementData(int index)
        {
            return _cellBehaviour.GetContainerItemAtIndex(index);
        }
        #endregion

        #region call-in functions {

        /// <summary>
        /// Call from the ViewController when a ContainerView item is taped.
        /// </summary>
        public void ItemTapped(int elementIndex)
        {
            // An item must be stored at this index; an empty slot gives null here, and item.ItemId
            // then throws.
            IAppItem item = GetElementData(elementIndex);
            _cellBehaviour.UnstoreItem(item.ItemId);
        }

        /// <summary>
        /// Call from the ContainerView, while the ContainerCell is being dragged.
        /// </summary>
        public void AddItems()
        {
            // Only switches the cell into game mode; the dialog is not changed here.
            _cellBehaviour.EnableGameMode();
        }
        #endregion

        #region privates {

        /// <summary>
        /// Sets how many part rows the pool shows: one for each part needed for the next slot.
        /// </summary>
        public int PoolCount { get { return _cellBehaviour.PartsForUnlockingNextSlot.Count; } }

        public bool HasUpgrade
        {
            get
            {
                return _cellBehaviour.HasLockedSlots;
            }
        }

        public bool HasAllParts
        {
            get
            {
                return ! _cellBehaviour.NeedsParts;
            }
        }

        public int BuyAllCost
        {
            get
            {
                return _cellBehaviour.BuyMissingPartsCost;
            }
        }

        /// <summary>
        /// Recomputes the first locked index before reconfiguring, so elements set up during
        /// Refresh track the right slot view; it then rebuilds the part rows.
        /// </summary>
        private void RefreshUI()
        {
            _firstLockedSlotIndex = _cellBehaviour.UnlockedSlotsCount;
            _containerView.Configure(this);
            _containerView.Refresh();
            _partsNeededViewControllerPool.Refresh();
        }

        /// <summary>
        /// Indices from UnlockedSlotsCount upward are locked; with 3 unlocked slots, indices 0 to 2
        /// are open and 3 onward are locked.
        /// </summary>
        private bool SlotIsLocked(int index)
        {
            if (index >= _cellBehaviour.UnlockedSlotsCount)
                return true;
            return false;
        }
        #endregion


        #region call-in functions (ViewController calling the CellBehaviour){

        /// <summary>
        /// Checks the gem balance against the missing-parts cost. If the player can afford it and
        /// the purchase succeeds, the part rows refresh and the slot unlocks at once; a failed
        /// purchase does nothing more. If the player cannot afford it, a gem upsell opens for that
        /// cost with this cell's id.
        /// </summary>
        public void BuyAll()
        {
            CurrencyType currencyType = CurrencyType.Gems;
            int amountRequired = BuyAllCost;
            
            if (LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(amountRequired, currencyType))
            {
                if ( _cellBehaviour.BuyMissingParts() )
                {
                    _partsNeededViewControllerPool.Refresh();
                    UnlockSlot();
                }
            }
            else
            {
                //For now just go directly to the store upsell
                AppUpsellManager.Instance.DisplayGemUpsellWithCellReselect(BuyAllCost, _cellBehaviour.CellId);
            }

        }

        public void UnlockSlot()
        {
            // Read before the unlock call, so the animation gets the parts list as it stood for
            // the slot being opened.
            ConstructablePartList partToConsume = _cellBehaviour.PartsForUnlockingNextSlot;
            if ( _cellBehaviour.UnlockSlot() )
            {
                // _firstLockedSlotIndex still holds the index captured before unlocking, which is
                // the slot just opened.
                _containerView.BeginSlotUnlockAnimation(_firstLockedSlotIndex, true, partToConsume);
            }
        }

        public void NavigateToNextContainer()
        {
            AppCellNavigationManager.Instance.NavigateToNextCellWithCategory(_cellBehaviour.CellId, _cellBehaviour.ContainerModel.AppItem.CellBoardItem.Category, _cellBehaviour.ContainerModel.AppItem.CellBoardItem.SubCategory);
            _containerView.ScrollTop();
        }

        public void NavigateToPreviousContainer()
        {
            AppCellNavigationManager.Instance.NavigateToPreviousCellWithCategory(_cellBehaviour.CellId, _cellBehaviour.ContainerModel.AppItem.CellBoardItem.Category, _cellBehaviour.ContainerModel.AppItem.CellBoardItem.SubCategory);
            _containerView.ScrollTop();
        }
        #endregion

        /// <summary>
        /// Called by the pool for each index below PoolCount; each new controller is bound to the
        /// dialog's parts container and to the part at that index.
        /// </summary>
        public PartsNeededItemViewController MakePoolableViewController(int index) 
        {
            // we have a pool of view controllers, so we don't need to created a unqique cleanupKey
            PartsNeededItemViewController viewController = new PartsNeededItemViewController(_containerView.PartsContainer, _cellBehaviour.PartsForUnlockingNextSlot[index], prefabName: "PartsNeededItemNoButtonsCell");
            return viewController;
        }

        public void ConfigurePoolableViewController(PartsNeededItemViewController viewController, int index)
        {
            // A reused controller only has its part swapped for the current list entry at that
            // index.
            viewController.Part = _cellBehaviour.PartsForUnlockingNextSlot[index];
        }

        /// <summary>
        /// Launches one flying icon per part, from the pool view at the same index to the first
        /// locked slot, with each start staggered by animationDelay times the index; a delay of 0.2
        /// gives starts at 0, 0.2 and 0.4 for three parts. Every flight calls AnimateSlotUnlocked
        /// when it completes, so that method runs once per part; with no parts it runs once right
        /// away. _firstLockedSlotView must be set, and the pool must hold at least as many views as
        /// there are parts.
        /// </summary>
        public void AnimatePartsSpent(float animationDuration, float animationDelay, ConstructablePartList partsToAnimate)
        {
            if (partsToAnimate.Count > 0)
            {
                for (int i = 0; i < partsToAnimate.Count; i++)
                {
                    RectTransform sourceRect = _partsNeededViewControllerPool[i].ViewTransform;
                    int partId = partsToAnimate[i].PartId;

                    IAppItem partItem = ItemFactory.LoadById<IAppItem>(partId);
                    IFlyingObjectConfig flyingObjectConfig = new FlyingObjectConfig
                    {
                        prefabName = "HUDFlyingObject",
                        imageUrl = partItem.CellBoardItem.Thumbnail,
                        startWorldPosition = sourceRect.position,
                        targetWorldPosition = _firstLockedSlotView.transform.position,
                        startSize = sourceRect.sizeDelta,
                        targetSize = (_firstLockedSlotView.transform as RectTransform).sizeDelta,
                        duration = animationDuration,
                        delay = animationDelay * i,
                        completionCallback = AnimateSlotUnlocked
                    };
                    FlyingObjectViewController.Present( new FlyingObjectViewController(flyingObjectConfig) );
                }
            }
            else
            {
                AnimateSlotUnlocked();
            }
        }

        private void AnimateSlotUnlocked()
        {
            // The slot view may have been recycled during the flight, which clears the reference,
            // so the animation is skipped then.
            if (_firstLockedSlotView != null )
                _firstLockedSlotView.AnimateSlotUnlock();
        }

        public void CleanupAnimation()
        {
            // Rebuilds the whole dialog after the animation, so the slots and part rows match the
            // cell's new state.
            RefreshUI();
        }

        #region vars
        private ContainerView _containerView;
        private ReusableView _reusableView;

        private ContainerCellBehaviour _cellBehaviour;
        
        private ViewControllerPool<PartsNeededItemViewController> _partsNeededViewControllerPool;
        
        private Size _cellSize = new Size(160, 160);

        private PresentViewRequest _presentViewRequest;

        /// <summary>
        /// Equals UnlockedSlotsCount as of the last show or refresh, and picks which element is
        /// tracked as the first locked slot view.
        /// </summary>
        private int _firstLockedSlotIndex;
        private ContainerItemView _firstLockedSlotView;
        #endregion
    }
}
