/*
 * Controls one required item on the order board: it loads the item prefab under a parent object,
 * works out the item's craft-queue state and passes it to the view as a config. Configure caches
 * the craft queue that produces the item; every ReloadData rescans that queue in
 * GetCraftStateMessage, finding the first slot crafting this item, whether that slot is the one
 * currently running and how many matching slots are waiting, and derives the view's flags from
 * those results. Present must run for a view to exist; before the prefab loads, Refresh only
 * recomputes state. The view's buttons call back here for tooltip, get more, collect and timer
 * completion, and each defers to the parent board controller or a game action.
 */
using UnityEngine;
using System;

using Belsavel.Core;
using Belsavel.Crafting;
using Belsavel.GlobalCraftQueue;
using Belsavel.Items;
using Belsavel.Rewards.FlyingObject;
using Belsavel.UI;
using Belsavel.Game.Items;
using Belsavel.Game;

namespace Belsavel.Game
{
    public class OrderBoardRequiredItemViewController : IPoolableViewController
    {
        public AppOrderRequiredItem OrderRequiredItem { get; set; }
        GameObject _parentObject;
        OrderBoardRequiredItemView _view;
        OrderBoardViewController _parentViewController;

        /// <summary>
        /// Id of the first craft queue found that produces this item; zero means no queue is known,
        /// and GetCraftStateMessage and TimeUntilReady then treat the item as idle.
        /// </summary>
        int _orderItemCraftQueueId;
        /// <summary>
        /// Results of the last GetCraftStateMessage scan: the craft state and index of the first
        /// queue slot making this item, whether that slot is the running one, and how many matching
        /// slots are not running.
        /// </summary>
        UserGlobalCraftStateMessage _craftStateMessage;
        bool _isCrafting;
        int _queuedCount;
        int _queueSlotIndex = -1;

        static string kPrefabName = "OrderBoardRequiredItem";

        public OrderBoardRequiredItemViewController(GameObject parentObject, OrderBoardViewController parentViewController, AppOrderRequiredItem orderItem)
        {
            _parentObject = parentObject;
            _parentViewController = parentViewController;
            Configure(orderItem);
        }

        public void Present()
        {
            ShowView();
        }

        void ShowView()
        {
            // Loading is asynchronous; OnViewLoaded stores the view and refreshes it, so until
            // then _view is null and ReloadData skips the view.
            PrefabLoader.InstantiateOnObject(_parentObject, kPrefabName, OnViewLoaded);
        }

        public void Configure(AppOrderRequiredItem requiredItemMessage)
        {
            OrderRequiredItem = requiredItemMessage;

            // Cache to avoid doing the search every time we want the crafting queue ID
            var craftQueues = GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().GlobalCraftQueueIdForProductItemId(requiredItemMessage.ItemId);
            // When several queues can make the item, only the first is used.
            if (craftQueues.Count > 0)
            {
                _orderItemCraftQueueId = craftQueues.GetFirst().BaseGlobalCraftQueue.id;
            }
        }

        public void Refresh()
        {
            ReloadData();
        }

        /// <summary>
        /// isHidden is passed as true only from the flying-item animation; every other reload shows
        /// the item.
        /// </summary>
        void ReloadData(bool isHidden = false)
        {
            GetCraftStateMessage();

            if (_view != null)
            {
                // Example: required 5, fulfilled 2, nothing crafting or ready, 3 matching slots
                // waiting: 3 >= 5 - 2 so isQueued is true; with 2 waiting it is false and the view
                // offers get more. isCompleted holds whenever fulfilled reaches required, even if
                // storage exceeds it.
                _view.Configure(new OrderBoardRequiredItemViewConfig
                {
                    controller = this,
                    isQueued = !_isCrafting && !ReadyToCollect && _queuedCount >= RequiredCount - FulfilledCount,
                    isCompleted = FulfilledCount >= RequiredCount,
                    isCrafting = _isCrafting && !ReadyToCollect,
                    isReadyToCollect = ReadyToCollect,
                    canDeliver = _parentViewController.CanDeliverOrder(),
                    hideButtons = OrderBoardViewController.HideAllButtons,
                    isHidden = isHidden,
                });
            }
        }

        void GetCraftStateMessage()
        {
            // Clearing first means either early return leaves the item with no craft state, not
            // crafting, no slot and nothing queued.
            _craftStateMessage = null;
            _isCrafting = false;
            _queueSlotIndex = -1;
            _queuedCount = 0;

            if (_orderItemCraftQueueId == 0)
            {
                return;
            }

            var queueMessage = GameContextModel<UserGlobalCraftQueueDictionaryMessage, UserGlobalCraftQueueList>.Instance.LoadByCraftQueueId(_orderItemCraftQueueId);
            if (queueMessage == null)
            {
                return;
            }

            // Index of the first slot, from the front, whose remaining time is positive; it is
            // treated as the slot now crafting, and later slots are not checked once one is found.
            int currentCraftingSlot = -1;

            // Loop through the queue
            for (int i = 0; i < queueMessage.queueCrafts.Count; i++)
            {
                var craftState = queueMessage.queueCrafts[i];
                if (currentCraftingSlot == -1 && GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().TimeRemainingUntilSlotFinishes(_orderItemCraftQueueId, i, TimeUtils.Now) > 0)
                {
                    currentCraftingSlot = i;
                }
                AppCraftMessage craftMessage = GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.LoadById(craftState.craftId);
                if (craftMessage != null && craftMessage.ProductItemId == OrderRequiredItem.ItemId)
                {
                    // The first matching slot becomes the one this item tracks; its index feeds
                    // TimeUntilReady and its craft state gates ReadyToCollect and Collect.
                    if (_queueSlotIndex == -1)
                    {
                        // This is the first slot
                        _queueSlotIndex = i;
                        _craftStateMessage = craftState;
                        if (currentCraftingSlot == i)
                        {
                            // If the crafting slot is the first slot we found the item, set _isCrafting to true
                            _isCrafting = true;
                        }
                    }
                    // Every matching slot except the running one counts as queued. Example: slots
                    // [other product running, this item, this item] give currentCraftingSlot 0,
                    // _queueSlotIndex 1, _isCrafting false and _queuedCount 2.
                    if (currentCraftingSlot != i)
                    {
                        _queuedCount++;
                    }
                }
            }
        }

        public void Dismiss()
        {
            if (_view != null)
            {
                // The view goes back through the prefab loader under the same name, and clearing
                // _view makes later reloads and animations skip it.
                PrefabLoader.DestroyObject(_view.gameObject, kPrefabName);
                _view = null;
            }
        }

        public void AnimateItemToBusiness(Transform business, float duration, float delay, Action completeCallback)
        {
            // Without a loaded view no flying object is launched, so completeCallback is not
            // invoked.
            if (_view != null)
            {
                IFlyingObjectConfig config = new FlyingObjectConfig
                {
                    prefabName = "OrderBoardRequiredItemFlyingObject",
                    imageUrl = Thumbnail,
                    startWorldPosition = _view.FlyingItemTransform.position,
                    targetWorldPosition = business.position,
                    duration = duration,
                    count = 1,
                    delay = delay,
                    viewLoadedCallback = delegate (GameObject view)
                    {
                        // When the flying copy's view has loaded, this item is reconfigured as
                        // hidden so the icon appears to leave the board.
                        ReloadData(true);
                    },
                    completionCallback = completeCallback,
                };

                FlyingObjectViewController.Present(new FlyingObjectViewController(config));
            }
        }

        public bool ReadyToCraft
        {
            get
            {
                // An invalid item or a base good is never craftable. Otherwise the item must not
                // be ready or crafting, the waiting slots must not already cover what is missing,
                // and it must not be complete; e.g. required 4, fulfilled 1, 2 waiting gives 2 <
                // 3, so true.
                var item = ItemFactory.LoadById<IAppItem>(OrderRequiredItem.ItemId);
                if(!item.IsValid())
                {
                    return false;
                }

                // We cannot craft base goods
                if (item.IsBaseGoods)
                {
                    return false;
                }
                return !ReadyToCollect && !_isCrafting && _queuedCount < RequiredCount - FulfilledCount && FulfilledCount < RequiredCount;
            }
        }

        public int FulfilledCount
        {
            get 
            {
                // The larger of the storage count and the order's own fulfilled count, e.g.
                // storage 3 and reported 1 gives 3; it can exceed RequiredCount.
                return Mathf.Max(CellBoard.BoardStorageManager.Instance.GetNumberInStorage(OrderRequiredItem.ItemId), OrderRequiredItem.FulfilledCount);
            }
        }
        public int RequiredCount
        { 
            get 
            { 
                return OrderRequiredItem.RequiredCount; 
            } 
        }
        public string Thumbnail
        {
            get
            {
                return OrderRequiredItem.Thumbnail;
            }
        }

        public long TimeUntilReady
        {
            get
            {
                // With no known queue there is nothing to wait for; ReadyToCollect still stays
                // false then, because no craft state is set without a queue.
                if (_orderItemCraftQueueId == 0)
                {
                    return 0L;
                }
                // Uses the slot index from the last scan, so the answer describes the first
                // matching slot found at that time.
                return GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().TimeRemainingUntilSlotFinishes(_orderItemCraftQueueId, _queueSlotIndex, TimeUtils.Now);
            }
        }

        bool ReadyToCollect
        {
            get
            {
                // Ready means a matching slot was found and its remaining time has reached zero or
                // less.
                if (_craftStateMessage == null)
                {
                    return false;
                }

                return TimeUntilReady <= 0;
            }
        }

        public void ShowTooltipForView(RectTransform view)
        {
            _parentViewController.ShowTooltipForView(view, OrderRequiredItem);
        }

        public void TimerComplete()
        {
            _parentViewController.Refresh();
        }

        public void GetMore()
        {
            CraftingNavigationManager.Instance.SuspendDialog(_parentViewController.SelectableObject);
            IAppItem item = ItemFactory.LoadById<IAppItem>(OrderRequiredItem.ItemId);

            // Base goods close the board and jump to a raw-goods slot, preferring an idle one;
            // other items open the entity that crafts this product with its UI shown.
            if (item.IsBaseGoods)
            {
                _parentViewController.Dismiss();
                GameActionGoToBestRawGoodsSlot action = new GameActionGoToBestRawGoodsSlot(
                    GameActionGoToBestRawGoodsSlot.SelectionPreference.Idle, shouldOpenActive:true, shouldSelectImmediately:false);
                action.Execute();
            }
            else
            {
                GameActionGoToCraftEntityForProduct action = new GameActionGoToCraftEntityForProduct(OrderRequiredItem.ItemId, showUI: true);
                action.Execute();
            }

            CoreLoopTrackUtils.LogCore("GameActions", "Tap", "Business", "Make", item.ItemId.ToString(), _parentViewController.BusinessItemId.ToString(), string.Empty);
        }

        public void Collect()
        {
            // Only a tracked slot whose time is up can be collected; otherwise the press does
            // nothing.
            if (!ReadyToCollect || _craftStateMessage == null)
            {
                return;
            }

            IAppItem item = ItemFactory.LoadById<IAppItem>(OrderRequiredItem.ItemId);

            // Base goods close the board and jump to a raw-goods slot, preferring an active one
            // rather than GetMore's idle preference.
            if (item.IsBaseGoods)
            {
                _parentViewController.Dismiss();
                GameActionGoToBestRawGoodsSlot action = new GameActionGoToBestRawGoodsSlot(
                    GameActionGoToBestRawGoodsSlot.SelectionPreference.Active, shouldOpenActive:true, shouldSelectImmediately:false);
                action.Execute();
            }
            else
            {
                AppCraftMessage craft = GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.LoadById(_craftStateMessage.craftId);

                _parentViewController.Dismiss();
                // The product comes from the queued craft itself, and showUI is false here,
                // unlike GetMore.
                GameActionGoToCraftEntityForProduct action = new GameActionGoToCraftEntityForProduct(craft.ProductItemId, showUI: false);
                action.Execute();
            }

            CoreLoopTrackUtils.LogCore("GameActions", "Tap", "Business", "Collect", item.ItemId.ToString(), _parentViewController.BusinessItemId.ToString(), string.Empty);
        }

        void OnViewLoaded(GameObject obj)
        {
            // The loaded prefab's root must carry an OrderBoardRequiredItemView; the refresh then
            // applies the current state to it.
            _view = obj.GetComponent<OrderBoardRequiredItemView>();

            Refresh();
        }
    }
}
