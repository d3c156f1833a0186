/*
 * Turns an AppItemListMessage into AppItem objects and serves them through three item-list views:
 * IAppItem, IItem and ICellBoardItem. Each view reads its own parallel list, and all three lists
 * are filled in the same order from the same AppItem objects, so index i refers to the same item
 * in each. Lookups by id go through one shared map, so all three views agree on which ids are
 * valid. The static extensions filter an IAppItem list by category pairs or by the city hall level
 * at which items unlock.
 */
using System.Collections.Generic;
using Belsavel.Game.Items;
using Belsavel.Core;
using Belsavel.LorreNo;
using Belsavel.Items;
using Belsavel.CellBoard;

namespace Belsavel.Game
{
	public class AppItemList : GameContextModel<AppItemListMessage> , IItemList<IAppItem>, IItemList<IItem>, IItemList<ICellBoardItem>
	{
		/// <summary>
		/// These four collections are only rebuilt together in HandleDataUpdated and must stay in
		/// step.
		/// </summary>
		private List<IItem> _items = new List<IItem>();
		private List<ICellBoardItem> _cellBoardItems = new List<ICellBoardItem>();
		private List<IAppItem> _appItems = new List<IAppItem>();
		/// <summary>
		/// If the message holds duplicate item ids, the map keeps the last one while the lists keep
		/// every entry.
		/// </summary>
		private Dictionary<int, IAppItem> _itemMap = new Dictionary<int, IAppItem>();

		List<IItem> IItemList<IItem>.Items { get { return _items; } }
		List<ICellBoardItem> IItemList<ICellBoardItem>.Items { get { return _cellBoardItems; } }
		List<IAppItem> IItemList<IAppItem>.Items { get { return _appItems; } }
		
		IItem IItemList<IItem>.LoadById(int itemId)
		{
			return LoadAppItemById(itemId).Item;
		}
		
		ICellBoardItem IItemList<ICellBoardItem>.LoadById(int itemId)
		{
			return LoadAppItemById(itemId).CellBoardItem;
		}
		
		IAppItem IItemList<IAppItem>.LoadById(int itemId)
		{
			return LoadAppItemById(itemId);
		}
		
		bool IItemList<IItem>.IsValid(int itemId)
		{
			return IsValidInternal(itemId);
		}
		
		bool IItemList<IAppItem>.IsValid(int itemId)
		{
			return IsValidInternal(itemId);
		}
		
		bool IItemList<ICellBoardItem>.IsValid(int itemId)
		{
			return IsValidInternal(itemId);
		}
		
		private bool IsValidInternal(int itemId)
		{
			return _itemMap.ContainsKey(itemId);
		}
		
		/// <summary>
		/// An unknown id yields the shared NullAppItem placeholder instead of null, so callers can
		/// chain property reads. Check IsValid on the result to tell the two apart.
		/// </summary>
		private IAppItem LoadAppItemById(int itemId)
		{
			if (!_itemMap.ContainsKey(itemId)) {
				return NullAppItem.Instance;
			}
			return _itemMap[itemId];
		}

		/// <summary>
		/// Everything is cleared before the null check, so a null message or null values array
		/// leaves all views empty rather than stale.
		/// </summary>
		protected override void HandleDataUpdated(AppItemListMessage data)
		{
			_itemMap.Clear();
			_items.Clear();
			_cellBoardItems.Clear();
			_appItems.Clear();
			
			if (data == null || data.values == null)
				return;

			for (int i = 0; i < data.values.Length; ++i)
			{
				var appItem = new AppItem(data.values[i]);
				_itemMap[appItem.Item.ItemId] = appItem;
				_appItems.Add(appItem);
				_items.Add(appItem.Item);
				_cellBoardItems.Add(appItem.CellBoardItem);
			}
		}
	}
	
	public static class IAppItemListExtensions
	{
		/// <summary>
		/// Items that match more than one pair are added once per match. For example, pairs (3,0)
		/// and (3,1) both return a business with subcategory 1, so it appears twice.
		/// </summary>
		public static List<IAppItem> GetItemsForCategoriesAndSubcategories(this List<IAppItem> items,
		                                                                	Belsavel.Market.CategorySubcategoryPairMessage[] categorySubcategoryPairs)
		{
			var appItems = new List<IAppItem>();
			for (int i = 0; i < categorySubcategoryPairs.Length; i++)
			{
				var categoryId = new AppCategoryId(categorySubcategoryPairs[i].category, categorySubcategoryPairs[i].subcategory);
				
				appItems.AddRange(items.GetItemsForCategoryId(categoryId));
			}
			return appItems;
		}
		
		/// <summary>
		/// A subcategory above zero requires an exact category and subcategory match. A subcategory
		/// of zero or below matches the whole category, so (4,0) returns every item whose category
		/// is 4.
		/// </summary>
		public static List<IAppItem> GetItemsForCategoryId(this List<IAppItem> items, AppCategoryId categoryId)
		{
		    return items.Where(appItem =>
			{
				if (categoryId.subCategory > 0) {
					return appItem.Category == categoryId.category
						&& appItem.SubCategory == categoryId.subCategory;
				} else {
					return appItem.Category == categoryId.category;
				}
			});
		}
		
		/// <summary>
		/// Returns only items whose required level equals the given level exactly, which gives the
		/// items that first unlock at that level rather than all items available by it.
		/// </summary>
		public static List<IAppItem> GetItemsUnlockedForCityHallLevel(this List<IAppItem> items, int level) {
		 	var levelItems = new List<IAppItem>();
			for (int i = 0; i < items.Count; ++i)
			{
				var item = items[i];
				
				// storages are added by default
				if (item.IsStorage) {
					continue;
				}
				
				// loot need to be collected and novice needs early unlock
				if (item.CellBoardItem.IsLoot || item.CellBoardItem.NeedsEarlyUnlock) {
					continue;
				}
				
				// skip all upgradable business since we only need the default one
				if (item.IsBusiness && !ItemUpgradeManager.Instance.IsBaseItem(item.ItemId)) {
					continue;
				}
				
				// skip the destroyed bridge
				if (item.IsUnbuiltBridge) {
					continue;
				}
				
				// we check only by hte city hall level. the mastery stars will be checked in AppItem.ItemLockedReason
				if (item.RequiredCityHallLevel == level) {
					levelItems.Add(item);
				}
			}
			
			return levelItems;
		}
	}
}
