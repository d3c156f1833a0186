/*
 * Feeds the storage grid from a StorageViewController by reporting the element count and mapping
 * each index to an item id. When the collection view sets up a cell, it builds that cell's config
 * with thumbnail, stored amount, badges and discard button. Present and Refresh read the discard
 * setting and then reload the grid through the view. A discard tap opens a confirmation dialog
 * that calls back into DiscardItem, which reloads the grid when the storage controller reports
 * success. An item tap toggles a part tooltip anchored to the tapped cell, and Cleanup dismisses
 * any tooltip still held.
 */
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.Game.WorldEvent;
using Belsavel.Items;
using Belsavel.Quests;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class StorageCollectionViewController : IStorageCollectionItemViewDelegate, IStorageDiscardViewControllerDelegate, ICollectionElementDataProvider<int>, ICollectionElementCallbackSubscriber, ICollectionViewDataProvider
    {
        private StorageCollectionView _view;
        private StorageViewController _storageViewController;
        private PartItemTooltipViewController _storageTooltipViewController;
        /// <summary>
        /// This is the last tapped cell. It is compared on the next tap to decide whether the
        /// tooltip should be closed instead of reopened.
        /// </summary>
        private ICollectionViewElement _selectedElement;
        /// <summary>
        /// The discard setting is captured in ShowView and read by every cell set up afterwards.
        /// </summary>
        private bool _showDiscard;
        

        /// <summary>
        /// The constructor only stores its collaborators; nothing is shown until Present or Refresh
        /// is called.
        /// </summary>
        public StorageCollectionViewController(StorageCollectionView inView, StorageViewController inController)
        {
            _view = inView;
            _storageViewController = inController;
        }

        public string GetItemThumbnail(int itemId)
        {
            return _storageViewController.GetItemThumbnail(itemId);
        }

        public string GetItemName(int itemId)
        {
            return _storageViewController.GetItemName(itemId);
        }

        public bool DiscardItem(int itemId, int amount)
        {
            // On failure the grid is left as it was, and returning false keeps the discard dialog
            // open.
            if (_storageViewController.DiscardItem(itemId, amount))
            {
                // Reconfiguring reloads the grid, so the element count and every cell are read
                // again from storage.
                _view.Configure(this);
                return true;
            }
            return false;
        }

        public string GetMoreItemPrefabName(int itemId)
        {
            return _storageViewController.GetMoreItemPrefabName(itemId);
        }

        public string GetMoreItemText(int itemId)
        {
            return _storageViewController.GetMoreItemText(itemId);
        }

        private int GetNumberInStorage(int itemId)
        {
            return _storageViewController.GetNumberInStorage(itemId);
        }

        private bool ShouldShowQuestBadge(int itemId)
        {
            // Only active craft tasks of the item-gain type that require this item as their
            // product are counted; one or more shows the badge.
            QuestTaskType[] taskTypes = { QuestTaskType.QuestTaskItemGain };
            var numOfTasks = QuestTaskRegistry.Instance.GetActiveCraftTasksRequiringProductItemId(taskTypes, itemId).Count;
            var shouldShow = (numOfTasks> 0);
            return shouldShow;
        }

        private bool ShouldShowOrderBadge(int itemId)
        {
            return RequiredItemsTrackerManager.IsRequiredForKey(itemId, "Businesses");
        }

        private bool ShouldShowTimedOrderBadge(int itemId)
        {
            return RequiredItemsTrackerManager.IsRequiredForKey(itemId, "TimedOrderSystem");
        }

        private bool ShouldShowWorldEventBadge(int itemId)
        {
            var appWorldEventManager = AppWorldEventManagerFactory.GetAppWorldEventManager();
            return appWorldEventManager.IsRequiredForWorldEventLoot(GameContextModel<AppConstantsMessage, AppConstants>.Instance.CraftingFeatureKey, itemId, true);
        }

        /// <summary>
        /// The set is capped at two badges, checked in priority order. World event and timed order
        /// are always checked, order only while fewer than two are held, then quest under the same
        /// condition. For example, an item needed by both a world event and a timed order gets
        /// exactly those two, and the order and quest checks are never called. An item needed only
        /// by a world event and by Businesses gets WorldEvent and Order, and the quest check is
        /// skipped.
        /// </summary>
        private HashSet<StorageCollectionItemView.BadgeType> GetBadgeTypes(int itemId)
        {
            var badgeTypes = new HashSet<StorageCollectionItemView.BadgeType>();

            if (ShouldShowWorldEventBadge(itemId)) {
                badgeTypes.Add(StorageCollectionItemView.BadgeType.WorldEvent);
            }
            if (ShouldShowTimedOrderBadge(itemId)) {
                badgeTypes.Add(StorageCollectionItemView.BadgeType.TimedOrder);
            }
            if (badgeTypes.Count < 2 && ShouldShowOrderBadge(itemId)) {
                badgeTypes.Add(StorageCollectionItemView.BadgeType.Order);
            }
            if (badgeTypes.Count < 2 && ShouldShowQuestBadge(itemId)) {
                badgeTypes.Add(StorageCollectionItemView.BadgeType.Quest);
            }

            return badgeTypes;
        }

        private string WorldEventBadgeImageName
        {
            get
            {
                var appWorldEventManager = AppWorldEventManagerFactory.GetAppWorldEventManager();
                // Returns the event's badge image name only while CanCollectDoobers is true, and
                // string.Empty otherwise. Cells load it only when they show the world event badge.
                return appWorldEventManager.CanCollectDoobers ? appWorldEventManager.BadgeImageName : string.Empty;
            }
        }

        public static void Present(StorageCollectionViewController controller)
        {
            controller.ShowView();
        }

        public void Refresh()
        {
            ShowView();
        }

        private void ShowView()
        {
            // The setting is read before reloading because OnSetupElement consults it for each
            // cell during the reload.
            _showDiscard = _storageViewController.IsDiscardingEnabled;
            _view.Configure(this);
        }

        public void Cleanup()
        {
            if (_storageTooltipViewController != null)
            {
                _storageTooltipViewController.Dismiss();
            }
        }

        #region IStorageCollectionItemViewDelegate
        public void OnDiscardItemTapped(int itemId, int amount)
        {
            // The amount offered for discard is the full stored count this cell was configured
            // with.
            var controller = new StorageDiscardViewController(this, itemId, amount);
            StorageDiscardViewController.Present(controller, ViewPresentation.Immediate);
        }

        public void OnItemTapped(ICollectionViewElement element, RectTransform elementTransform)
        {
            // A second tap on the same cell while its tooltip is still showing closes the tooltip
            // and clears the reference. Any other tap opens a fresh tooltip.
            if (_selectedElement == element && _storageTooltipViewController != null && _storageTooltipViewController.IsShowing)
            {
                _storageTooltipViewController.Dismiss();
                _storageTooltipViewController = null;
                return;
            }

            var itemId = GetElementData(element.Index);
            // The tooltip describes a quantity of one and uses the tapped cell's transform for
            // both anchor arguments, with Direction.Lower.
            var part = new ConstructablePart(itemId, 1);
            _storageTooltipViewController = new PartItemTooltipViewController(elementTransform, elementTransform, part, Direction.Lower);
            PartItemTooltipViewController.Present(_storageTooltipViewController);
            _selectedElement = element;
        }
        #endregion

        #region ICollectionElementCallbackSubscriber
        public void OnSetupElement(ICollectionViewElement element)
        {
            var itemId = GetElementData(element.Index);
            // Every cell created under the StorageItemCell name must carry a
            // StorageCollectionItemView.
            var cell = element as StorageCollectionItemView;
            var item = ItemFactory.LoadById<IAppItem>(itemId);
            // The discard button appears only when discarding is enabled and the item is sellable.
            // The world event image name is passed to every cell but loaded only when that badge
            // is shown.
            cell.Configure(new StorageCollectionItemViewConfig
                {
                ShowDeleteButton = _showDiscard && !item.CellBoardItem.IsNonSellable,
                ItemId = itemId,
                Thumbnail = GetItemThumbnail(itemId),
                Amount = GetNumberInStorage(itemId),
                BadgeTypes = GetBadgeTypes(itemId),
                WorldEventBadgeImageName = WorldEventBadgeImageName,
                Delegate = this,
            });
        }

        public void OnCleanupElement(ICollectionViewElement element)
        {
        }
        #endregion

        #region ICollectionElementDataProvider
        public int GetElementsCount()
        {
            return _storageViewController.CurrentTotalItemCount;
        }

        public string GetElementName(int index)
        {
            return "StorageItemCell";
        }

        public string GetStandinName(int index)
        {
            return "----------";
        }

        /// <summary>
        /// Size and minimum size both come from the grid's cell size, and the flexible sizes are
        /// zero, so every cell is fixed at the layout's dimensions regardless of index.
        /// </summary>
        public Size GetElementSize(int index)
        {
            var size = _view.Layout.cellSize;
            return new Size(size.x, _view.Layout.cellSize.y);
        }

        public Size GetElementMinSize(int index)
        {
            var size = _view.Layout.cellSize;
            return new Size(size.x, _view.Layout.cellSize.y);
        }

        public int GetElementFlexibleWidth(int index)
        {
            return 0;
        }

        public int GetElementFlexibleHeight(int index)
        {
            return 0;
        }

        /// <summary>
        /// The storage controller owns the index-to-id mapping, so cell setup and tap handling
        /// resolve items the same way.
        /// </summary>
        public int GetElementData(int index)
        {
            return _storageViewController.GetItemIdFromIndex(index);
        }
        #endregion
    }
}
