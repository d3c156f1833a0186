using System.Collections.Generic;
using UnityEngine;

using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Game.Items;

namespace Belsavel.Game
{
    /// <summary>
    /// The storage cell for materials, with the game's upgradeable storage model.
    /// </summary>
    [RequireComponent(typeof(Cell))]
    public class AppStorageCellBehaviour : StorageCellBehaviour
    {
        /// <summary>
        /// The behaviour on the first material storage cell on the board; null when there is no
        /// such cell or it has no live Cell.
        /// </summary>
        public static AppStorageCellBehaviour GetDefaultCellBehaviour()
        {
            ICellMessage message = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellsWithItemCategory((int)AppItem.ItemCategory.Storage, AppItem.ITEM_SUBCATEGORY_STORAGE_MATERIAL).GetFirst();
            if (message == null)
            {
                return null;
            }

            Cell cell = Cell.GetCellWithCellId(message.BaseCell.cellId);
            if (cell == null)
            {
                return null;
            }

            return cell.GetRequiredComponent<AppStorageCellBehaviour>();
        }

        protected override StorageModel LoadStorageModel()
        {
            return new AppStorageModel(StorageType, Cell.CellId, Cell.item.ItemId);
        }

        /// <summary>
        /// The stored items of this storage's type with their counts, in item id order.
        /// </summary>
        public SortedList<int, int> GetItemIdsToCounts()
        {
            var itemIdsToCounts = new SortedList<int, int>();
            foreach (int itemId in BoardStorageManager.Instance.GetItemsFromStorageType(StorageType))
            {
                itemIdsToCounts[itemId] = BoardStorageManager.Instance.GetNumberInStorage(itemId);
            }
            return itemIdsToCounts;
        }
    }
}
