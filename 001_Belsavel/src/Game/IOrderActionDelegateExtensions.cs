/*
 * Finds the subcategory of the item on the cell behind an order action delegate. It returns 0 when
 * there is no cell or the cell has no info, and otherwise reads SubCategory from that item's
 * config.
 */
using Belsavel.Core;
using Belsavel.Items;

namespace Belsavel.Game
{
	public static class IOrderActionDelegateExtensions
	{
		public static int GetSubCategory(this IOrderActionDelegate orderActionDelegate)
		{
			AppCell cell = orderActionDelegate.GetCell();
			if(cell == null)
			{
				return 0;
			}
			if(cell.AppCellInfo == null)
			{
				return 0;
			}
			int itemId = cell.AppCellInfo.BaseCell.itemId;
			var itemConfig = ItemFactory.LoadById<ICellBoardItem>(itemId);
			return itemConfig.SubCategory;
		}
	}
}
