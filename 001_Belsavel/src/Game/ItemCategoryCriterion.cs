using Belsavel.Core;
using Belsavel.Items;

namespace Belsavel.Game
{
    /// <summary>
    /// Met by an entity whose item is of the category and, when one is set (above zero), of the
    /// subcategory.
    /// </summary>
    public class ItemCategoryCriterion<T> : ICriterion<T> where T : IItemIdDatasource
    {
        private int _category;
        private int _subcategory;

        public ItemCategoryCriterion(int category, int subcategory)
        {
            _category = category;
            _subcategory = subcategory;
        }

        public bool IsCriterionMet(T entity)
        {
            ICellBoardItem item = ItemFactory.LoadById<ICellBoardItem>(entity.ItemId);
            if (item == null || item.Category != _category)
            {
                return false;
            }
            return _subcategory <= 0 || item.SubCategory == _subcategory;
        }
    }
}
