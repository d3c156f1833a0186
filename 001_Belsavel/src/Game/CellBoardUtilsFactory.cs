/*
 * A singleton, made on first use, that hands out one shared ICellBoardUtils. Its counts are maps
 * from item id to count, rebuilt on every call. On-board counts come from the board's cells and
 * off-board counts from the storage's user items. The combined map adds the two together.
 */
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Core;

namespace Belsavel.Game
{
    /// <summary>
    /// Hands out the item counts of the user's city: the cells on the board and the items in
    /// storage.
    /// </summary>
    public class CellBoardUtilsFactory
    {
        private static CellBoardUtilsFactory _instance;

        public static CellBoardUtilsFactory Instance
        {
            // Created on first read and kept from then on.
            get { return _instance ?? (_instance = new CellBoardUtilsFactory()); }
        }

        private readonly ICellBoardUtils _cellBoardUtils = new CellBoardUtils();

        public ICellBoardUtils GetCellBoardUtils()
        {
            return _cellBoardUtils;
        }

        private class CellBoardUtils : ICellBoardUtils
        {
            public Dictionary<int, int> GetOnAndOffBoardItemCounts()
            {
                Dictionary<int, int> counts = GetOnBoardItemCounts();
                foreach (KeyValuePair<int, int> offBoardCount in GetOffBoardItemCounts())
                {
                    // Adds into the on-board map, starting from 0 for items found only in storage.
                    // For example, 2 on the board and 3 stored give 5, and an item found only in
                    // storage with 4 stored gives 4.
                    counts[offBoardCount.Key] = counts.GetValueOrDefault(offBoardCount.Key) + offBoardCount.Value;
                }
                return counts;
            }

            /// <summary>
            /// One for every cell of the item on the board.
            /// </summary>
            public Dictionary<int, int> GetOnBoardItemCounts()
            {
                var counts = new Dictionary<int, int>();
                foreach (object cellObject in GameContextModel<BoardMessage, SharedBoard>.Instance.Cells)
                {
                    // Cells are read as object and cast, so every entry must be an ICellMessage.
                    int itemId = ((ICellMessage)cellObject).BaseCell.itemId;
                    counts[itemId] = counts.GetValueOrDefault(itemId) + 1;
                }
                return counts;
            }

            public Dictionary<int, int> GetOffBoardItemCounts()
            {
                var counts = new Dictionary<int, int>();
                foreach (UserItemMessage userItem in BoardStorageManager.Instance.UserItems.Values)
                {
                    // Storage entries that share an item id are added together.
                    counts[userItem.itemId] = counts.GetValueOrDefault(userItem.itemId) + userItem.count;
                }
                return counts;
            }
        }
    }
}
