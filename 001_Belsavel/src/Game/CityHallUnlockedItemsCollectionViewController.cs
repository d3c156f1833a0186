/*
 * Feeds the list of items and crafts unlocked at the next city hall level into a collection view
 * and toggles a tooltip for a pressed cell. Configure rebuilds the item list from the granted
 * items and then the unlocked items at quantity one, stores the crafts, and reconfigures the view,
 * which reloads it. Collection indexes cover the items first and the crafts after them, and every
 * data method applies that split. A press arrives from CityHallUnlockedItemView as ToggleTooltip.
 * One item tooltip and one craft tooltip are tracked apart, each opened when none is showing and
 * closed on the next press.
 */
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.UI;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Game
{
    public class CityHallUnlockedItemsCollectionViewController : ICollectionElementDataProvider<ItemQuantityMessage>, ICollectionElementCallbackSubscriber, ICollectionViewDataProvider
    {
        private const float CELL_HIGHLIGHT_DURATION = 10f;
        private CityHallUnlockedItemsCollectionView _view = null;
        /// <summary>
        /// Last item tooltip opened, kept so the next item press can close it.
        /// </summary>
        ItemInfoTooltipViewController _tooltipViewController;
        /// <summary>
        /// Last craft tooltip opened, tracked separately, so an item tooltip and a craft tooltip
        /// can be open at once.
        /// </summary>
        CraftUnlockItemTooltipViewController _craftUnlockTooltipViewController;
        private List<ItemQuantityMessage> _nextLevelItems = new List<ItemQuantityMessage>();
        private List<AppCraftMessage> _nextLevelCrafts = new List<AppCraftMessage>();

        /// <summary>
        /// Square size, returned as both the size and the minimum size of every cell.
        /// </summary>
        private Belsavel.UI.Size _cellSize = new Belsavel.UI.Size(130, 130);

        // Preload all the unlockable goods for the next level
        public CityHallUnlockedItemsCollectionViewController(CityHallUnlockedItemsCollectionView view, List<IAppItem> unlockedItemList, List<ItemQuantityMessage> grantedItems, List<AppCraftMessage> unlockedCraftList)
        {
            // The view must be stored first, because Configure finishes by configuring it.
            _view = view;
            Configure(unlockedItemList, grantedItems, unlockedCraftList);
        }

        /// <summary>
        /// Can be called again with new lists: the item list is rebuilt from scratch each time,
        /// while the craft list is the caller's own list reference.
        /// </summary>
        public void Configure(List<IAppItem> unlockedItemList, List<ItemQuantityMessage> grantedItems, List<AppCraftMessage> unlockedCraftsList)
        {
            _nextLevelCrafts = unlockedCraftsList;
            _nextLevelItems = new List<ItemQuantityMessage>();
            if (grantedItems != null)
            {
                _nextLevelItems.AddRange(grantedItems);
            }
            if (unlockedItemList != null)
            {
                for (int i = 0; i < unlockedItemList.Count; i++)
                {
                    _nextLevelItems.Add(new ItemQuantityMessage(unlockedItemList[i].ItemId, 1));
                }
            }

            // Configuring the view reloads its data and resets the scroll, so this call is all a
            // list change needs.
            _view.Configure(this);
        }


        public void Refresh() {
            _view.Refresh();
        }

        public void Cleanup() {
            if (_view != null) {
                _view.Cleanup();
            }
        }

        #region ICollectionViewDataProvider implementation

        /// <summary>
        /// Example: 3 items and 2 crafts give 5 cells, indexes 0 to 2 items and 3 and 4 crafts.
        /// </summary>
        public int GetElementsCount()
        {
            return _nextLevelItems.Count + _nextLevelCrafts.Count;
        }

        public string GetElementName(int index)
        {
            return "CityHallUnlockedItemCell";
        }

        public string GetStandinName(int index)
        {
            return "-------";
        }

        public Belsavel.UI.Size GetElementSize(int index)
        {
            return _cellSize;
        }

        public Belsavel.UI.Size GetElementMinSize(int index)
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

        #region ICollectionElementCallbackSubscriber implementation

        /// <summary>
        /// Item cells are filled from the loaded item and skipped if it fails IsValid; craft cells
        /// use the craft's thumbnail and name with no prefab and a quantity of one.
        /// </summary>
        public void OnSetupElement(ICollectionViewElement element)
        {
            CityHallUnlockedItemView itemQuantityView = element as CityHallUnlockedItemView;
            // Setup those cells
            if (element.Index < _nextLevelItems.Count)
            {
                var itemQuantity = GetElementData(element.Index);
                var appItem = ItemFactory.LoadById<IAppItem>(itemQuantity.itemId);

                if (appItem.IsValid())
                {
                    itemQuantityView.Configure(new CityHallUnlockedItemViewConfig()
                        {
                            controller = this,
                            prefabName = appItem.UIImagePrefabName,
                            itemImagePath = appItem.CellBoardItem.Thumbnail,
                            itemName = appItem.Item.Name,
                            itemQuantity = itemQuantity.quantity,
                        }
                    );
                }
            }
            else
            {
                // Since we're loading lists with two different types into one collection view, we need to offset our index when we're looking for the second set
                var craft = _nextLevelCrafts[element.Index - _nextLevelItems.Count];
                // A null craft entry leaves its cell unconfigured.
                if (craft != null)
                {
                    itemQuantityView.Configure(new CityHallUnlockedItemViewConfig()
                        {
                            controller = this,
                            prefabName = null,
                            itemImagePath = craft.thumbnail,
                            itemName = craft.GetName(),
                            itemQuantity = 1,
                        }
                    );
                }
            }
        }

        /// <summary>
        /// Releases the cell's image before the collection view reuses or drops the cell.
        /// </summary>
        public void OnCleanupElement(ICollectionViewElement element)
        {
            CityHallUnlockedItemView itemQuantityView = element as CityHallUnlockedItemView;
            itemQuantityView.CleanUp();
        }

        #endregion

        #region ICollectionElementDataProvider implementation

        /// <summary>
        /// Craft indexes have no ItemQuantityMessage and return null.
        /// </summary>
        public ItemQuantityMessage GetElementData(int index)
        {
            if (index >= _nextLevelItems.Count)
            {
                return null;
            }
            return _nextLevelItems[index];
        }

        #endregion

        #region Tooltips

        /// <summary>
        /// Example with 3 items and 2 crafts: index 1 opens an item tooltip, index 4 the tooltip of
        /// craft 1, and index 5 is ignored.
        /// </summary>
        public void ToggleTooltip(int elementIndex, GameObject elementObject)
        {
            if (elementIndex >= _nextLevelItems.Count + _nextLevelCrafts.Count)
            {
                return;
            }
            if (elementIndex < _nextLevelItems.Count)
            {
                // Handle marketplace item tooltips
                ToggleShopItemTooltip(elementIndex, elementObject);
            }
            else
            {
                // Handle unlockable craft tooltips
                ToggleCraftUnlockTooltip(elementIndex, elementObject);
            }
        }

        private void ToggleShopItemTooltip(int elementIndex, GameObject elementObject)
        {
            // A new tooltip opens if none exists or the last one was closed elsewhere; otherwise
            // this press closes it. The pressed cell's rect serves as both anchors, with the
            // tooltip placed to the right.
            if (_tooltipViewController == null || !_tooltipViewController.IsShowing())
            {
                _tooltipViewController = new ItemInfoTooltipViewController(elementObject.transform as RectTransform, elementObject.transform as RectTransform, GetElementData(elementIndex).itemId, Belsavel.Core.Direction.RIGHT);
                ItemInfoTooltipViewController.Present(_tooltipViewController);
            }
            else if (_tooltipViewController != null)
            {
                _tooltipViewController.Dismiss();
                _tooltipViewController = null;
            }
        }

        private void ToggleCraftUnlockTooltip(int elementIndex, GameObject elementObject)
        {
            if (_craftUnlockTooltipViewController == null || !_craftUnlockTooltipViewController.IsShowing())
            {
                // Removes the item offset: with 3 items, element 4 is craft 1.
                int craftIndex = elementIndex - _nextLevelItems.Count;
                AppCraftMessage craft = _nextLevelCrafts[craftIndex];
                // The tooltip is keyed by the craft's base craft id, not by the list position.
                _craftUnlockTooltipViewController = new CraftUnlockItemTooltipViewController(elementObject.transform as RectTransform, craft.BaseCraft.craftId, Belsavel.Core.Direction.RIGHT);
                CraftUnlockItemTooltipViewController.Present(_craftUnlockTooltipViewController);
            }
            else if (_craftUnlockTooltipViewController != null)
            {
                _craftUnlockTooltipViewController.Dismiss();
                _craftUnlockTooltipViewController = null;
            }
        }

        #endregion
    }
}
