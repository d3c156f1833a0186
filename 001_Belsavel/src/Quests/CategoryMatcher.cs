using Belsavel.Core;
using Belsavel.Items;

namespace Belsavel.Quests
{
	/// <summary>
	/// Accepts an item matchable whose item is of the matcher's category and, when one is set
	/// (above zero), of its subcategory.
	/// </summary>
	public class CategoryMatcher : IRequirementMatcher
	{
		private int _category;
		private int _subcategory;

		public void SetValueToCompare(int category, int subcategory)
		{
			_category = category;
			_subcategory = subcategory;
		}

		public bool Matches()
		{
			return Matches(null);
		}

		public bool Matches(IMatchable matchable)
		{
			IItemMatchable itemMatchable = matchable as IItemMatchable;
			if (itemMatchable == null)
			{
				return false;
			}

			ICellBoardItem item = ItemFactory.LoadById<ICellBoardItem>(itemMatchable.ItemId);
			if (item == null || item.Category != _category)
			{
				return false;
			}
			return _subcategory <= 0 || item.SubCategory == _subcategory;
		}
	}
}
