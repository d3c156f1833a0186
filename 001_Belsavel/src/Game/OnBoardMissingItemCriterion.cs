using Belsavel.CellBoard;
using Belsavel.Core;

namespace Belsavel.Game
{
    /// <summary>
    /// Met while the item is not on the board.
    /// </summary>
    public class OnBoardMissingItemCriterion<T> : ICriterion<T> where T : ICellBoardUtils
    {
        private int _itemId;

        public OnBoardMissingItemCriterion(int itemId)
        {
            _itemId = itemId;
        }

        public bool IsCriterionMet(T entity)
        {
            int count;
            entity.GetOnBoardItemCounts().TryGetValue(_itemId, out count);
            return count <= 0;
        }
    }
}
