/*
 * Opens the shop on the slot that shows an item, with optional arrow settings. If a storage view
 * is requested and board storage holds the item, the storage slot is used; otherwise the item's
 * market slot is used. The shop is set up with the item id, the arrow flag, the dismiss-on-touch
 * flag and the arrow direction, then presented immediately. Stop and Undo are empty.
 */
using UnityEngine;
using Belsavel.Game.Items;
using Belsavel.Core;
using Belsavel.Actions;
using Belsavel.Items;
using Belsavel.CellBoard;
using Belsavel.Market;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class GameActionHighlightItemInMarket : IGameAction
    {
        private int _itemId;
        private bool _dismissHighlightArrowOnTouch;
        private bool _showArrow = true;
        private Direction _arrowDirection;
        private bool _inStorage;

        public GameActionHighlightItemInMarket(int itemId, bool dismissHighlightArrowOnTouch = true, Direction arrowDirection = Direction.Left, bool showArrow = true, bool inStorage = false)
        {
            _itemId = itemId;
            _dismissHighlightArrowOnTouch = dismissHighlightArrowOnTouch;
            _arrowDirection = arrowDirection;
            _inStorage = inStorage;
            _showArrow = showArrow;
        }

        public void Execute()
        {
            // The item is loaded even when the storage branch ends up supplying the slot.
            IAppItem marketItem = ItemFactory.LoadById<IAppItem>(_itemId);
            AppCategorySlotDisplayIndex displayIndex = AppCategorySlotDisplayIndex.None;
            // Both conditions are needed. With inStorage set but no stored item, the market slot
            // is used.
            if (_inStorage && BoardStorageManager.Instance.HasItem(_itemId))
            {
                displayIndex = GameContextModel<CategorySlotDictionaryMessage, AppCategorySlotList>.Instance.GetStorageSlot().GetDisplayIndex();
            }
            else
            {
                displayIndex = marketItem.AppCategorySlotDisplayIndex;
            }

            ShopViewController.Instance.Setup(displayIndex.categoryIndex, 
                                              displayIndex.subCategoryIndex, 
                                              _itemId, _showArrow, 
                                              _dismissHighlightArrowOnTouch, 
                                              _arrowDirection);
            ShopViewController.Instance.Present(ViewPresentation.Immediate);
        }

        public void Stop()
        {
        }

        public void Undo()
        {
        }
    }
}
