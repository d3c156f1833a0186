/*
 * Builds the list of shop items shown for a category slot and its chosen subcategory, and answers
 * lookups over the slot tree. GetShopItemsForCategorySlot collects items through
 * GetItemsForCategorySlot and AppendCategorySlotItems. AppendCategorySlotItems loads each item id
 * and filters it with ShouldShowInMarketSlot. For the featured category it then adds items newly
 * unlocked at the current city hall level, and it sorts the result with SortShopItems. Featured
 * membership is cached in static fields shared by every slot list and is rebuilt whenever the city
 * hall level changes. ShouldShowInMarketSlot is also called by the slot message extensions when
 * they count new items.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using GameContext = Belsavel.Core.GameContext;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.Market;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavel.Game {
	public static class AppCategorySlotListExtensions
	{
		/// <summary>
		/// Index of the featured top-level category. That category gets extra unlocked items
		/// appended and is skipped when looking up the slot that owns an item id.
		/// </summary>
		public const int kFeaturedCategory = 0; //"Featured"

		/// <summary>
		/// Featured list cache shared by all slot lists. It is rebuilt when it is null or when the
		/// level stored in the next field no longer matches the user's current city hall level.
		/// </summary>
		private static List<IAppItem> _featuredItemResult;
		private static int _lastFeaturedItemResultCacheCityHallLevel;
		
		public static List<IAppItem> GetShopItemsForCategorySlot (this AppCategorySlotList _slotList, AppCategorySlotDisplayIndex displayIndex)
		{
			List<IAppItem> appItems = GetItemsForCategorySlot(_slotList, displayIndex);
			// Only the featured category is topped up with items unlocked at the current level.
			// Those items are not already in the list, so no duplicates are added.
			if (displayIndex.categoryIndex == kFeaturedCategory)
			{
				appItems.AddRange (GetAdditionalItemsUnlockedAtCurrentCityHallLevel (appItems));
			}
			// Sorting happens after the featured extras are added, so they take their place in the
			// same order as the slot's own items.
			appItems.InsertionSort (SortShopItems);
			return appItems;
		}
		
		/// <summary>
		/// Items of the top-level slot come first, followed by items of the subcategory at
		/// subCategoryIndex when that index is in range. An index such as -1 adds only the
		/// top-level items. An unknown category index yields an empty list.
		/// </summary>
		public static List<IAppItem> GetItemsForCategorySlot (this AppCategorySlotList _slotList, AppCategorySlotDisplayIndex displayIndex)
		{
			List<IAppItem> appItems = new List<IAppItem>();
			
			if (!_slotList.ContainsKey (displayIndex.categoryIndex))
				return appItems;
			
			AppCategorySlotMessage slot = _slotList[displayIndex.categoryIndex];
			AppendCategorySlotItems (appItems, slot);
			
			if (slot.GetSubCategories ().ContainsIndex(displayIndex.subCategoryIndex))
				AppendCategorySlotItems (appItems, slot.GetSubCategories()[displayIndex.subCategoryIndex]);
			
			return appItems;
		}
		
		/// <summary>
		/// Searches each top-level slot's subtree depth first and skips index kFeaturedCategory. An
		/// item that is also featured therefore resolves to the other slot that holds it. Returns
		/// null when no slot holds the id.
		/// </summary>
		public static AppCategorySlotMessage GetCategorySlotForItemId(this AppCategorySlotList _slotList, int itemId)
		{
			List<AppCategorySlotMessage> topLevelSlots = _slotList.TopLevelCategorySlots;
			
			for (int i = 0; i < topLevelSlots.Count; i++)
			{
				if (i == kFeaturedCategory)
					continue;
				
				AppCategorySlotMessage foundSlot = topLevelSlots[i].GetCategorySlotInChildrenForItemId(itemId);
				if (foundSlot != null)
					return foundSlot;
			}
			
			return null;
		}
		
		/// <summary>
		/// Goes through the cached featured list, so repeated checks at the same city hall level do
		/// not reload items.
		/// </summary>
		public static bool IsFeaturedItem (this AppCategorySlotList _slotList, IAppItem appItem)
		{
			return _slotList.GetFeaturedItems().Contains(appItem);
		}
		
		/// <summary>
		/// Rebuilds and sorts the full shop list on every call, so the returned position matches
		/// display order. Returns -1 when the id is absent.
		/// </summary>
		public static int GetItemIndex (this AppCategorySlotList _slotList, AppCategorySlotDisplayIndex displayIndex, int itemId)
		{
			List<IAppItem> appItems = _slotList.GetShopItemsForCategorySlot (displayIndex);
			for (int i = 0; i < appItems.Count; i++)
			{
				if (appItems[i].ItemId == itemId)
					return i;
			}
			return -1;
		}
		
		/// <summary>
		/// Returns the first top-level slot whose storage type is not None, or null when there is
		/// none.
		/// </summary>
		public static AppCategorySlotMessage GetStorageSlot(this AppCategorySlotList _slotList)
		{
			List<AppCategorySlotMessage> topLevelSlots = _slotList.TopLevelCategorySlots;;
			
			for (int i = 0; i < topLevelSlots.Count; i++)
			{
				if (topLevelSlots[i].storageType != (int)BoardStorageType.None)
					return topLevelSlots[i];
			}
			return null;
		}
		
		/// <summary>
		/// Loot is shown in a storage slot when it is a board item. Otherwise loot is shown only
		/// when it needs early unlock and its key is in the user's unlocked ids. Non-loot locked
		/// for early unlock is hidden. Items that are not base upgrade items are shown only in
		/// storage slots.
		/// </summary>
		public static bool ShouldShowInMarketSlot(IAppItem appItem, bool isStorageSlot = false)
		{
			if (appItem.CellBoardItem.IsLoot)
			{
				if (isStorageSlot && appItem.IsBoardItem)
					return true;
				
				bool needsUnlock = appItem.CellBoardItem.NeedsEarlyUnlock;
				var localList = new HashSet<string>(GameContextModel<GameContext.IUserInfoMessage, UserInfo>.Instance.UnlockedItemIds);
				bool isInUnlockList = needsUnlock && localList.Contains(appItem.Item.ItemKey);
				if (!isInUnlockList)
					return false;
			}

			else if (appItem.ItemLockedReason == ItemLockedReason.LockByNeedsEarlyUnlock)
			{
				return false;
			}
			
			if (!ItemUpgradeManager.Instance.IsBaseItem(appItem.ItemId) && !isStorageSlot)
			{
				return false;
			}
			
			return true;
		}
		
		private static List<IAppItem>GetFeaturedItems (this AppCategorySlotList _slotList)
		{
			// Comparing against the live level means a level-up invalidates the cache on the next
			// featured check without any explicit reset.
			if (_featuredItemResult == null || _lastFeaturedItemResultCacheCityHallLevel != GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel)
			{
				// Subcategory index -1 limits the cache to top-level featured items. The same list
				// object is then extended in place.
				_featuredItemResult = _slotList.GetItemsForCategorySlot (new AppCategorySlotDisplayIndex(kFeaturedCategory, -1));
				_featuredItemResult.AddRange (GetAdditionalItemsUnlockedAtCurrentCityHallLevel (_featuredItemResult));
				_lastFeaturedItemResultCacheCityHallLevel = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel;
			}
			
			return _featuredItemResult;
		}
		
		/// <summary>
		/// Storage slots pass isStorageSlot as true, which lets loot board items and non-base items
		/// through. Items that are not valid are skipped. Ids come from GetItemIds, so a storage
		/// slot lists what is in board storage.
		/// </summary>
		private static void AppendCategorySlotItems(this List<IAppItem> appItems, AppCategorySlotMessage slot)
		{
			if (slot.GetItemIds() != null && slot.GetItemIds().Count > 0)
			{
				for (int i = 0; i < slot.GetItemIds().Count; i++)
				{
					int itemId = slot.GetItemIds()[i];
					
					IAppItem appItem = ItemFactory.LoadById<IAppItem>(itemId);
					
					if (!appItem.IsValid())
						continue;
					
					if (ShouldShowInMarketSlot(appItem, slot.storageType != (int)BoardStorageType.None))
						appItems.Add (appItem);
				}
			}
		}
		
		/// <summary>
		/// Returns an empty list at level 1 or below. Otherwise it returns items unlocked at the
		/// current level that are not in items, pass the market filter, are unlocked, and belong to
		/// a category or category-subcategory pair listed by some slot.
		/// </summary>
		private static List<IAppItem> GetAdditionalItemsUnlockedAtCurrentCityHallLevel(IEnumerable<IAppItem> items)
		{
			if (GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel <= 1)
				return new List<IAppItem>();
			
			HashSet<int> ids = new HashSet<int>();

			foreach (IAppItem appItem in items)
				ids.Add(appItem.ItemId);
			
			HashSet<long> slotIds = new HashSet<long>();
			
			List<AppCategorySlotMessage> slots = new List<AppCategorySlotMessage>();
			GameContextModel<CategorySlotDictionaryMessage, AppCategorySlotList>.Instance.CopyCategorySlotsToList(slots);
			
			for (int i = 0; i < slots.Count; i++)
			{
				CategorySubcategoryPairMessage[] pairs = slots[i].BaseCategorySlot.categorySubcategoryPairs;
				
				for (int j = 0; j < pairs.Length; j++)
				{
					slotIds.Add(GetCategorySubCategoryHash(pairs[j].category, pairs[j].subcategory));
				}
			}
			
			var itemsUnlockedAtThisLevel = ItemFactory.GetItems<IAppItem>().GetItemsUnlockedForCityHallLevel(GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel);

			return itemsUnlockedAtThisLevel.Where (appItem => 
			{
				if (ids.Contains(appItem.ItemId))
					return false;
				
				if (!ShouldShowInMarketSlot(appItem))
					return false;
				
				if (!appItem.IsUnlocked)
					return false;

				long categoryAndSubcategory = GetCategorySubCategoryHash(appItem.Category, appItem.SubCategory);
				// The subcategory-0 key matches slots that list a whole category rather than a
				// single subcategory.
				long categoryOnly = GetCategorySubCategoryHash(appItem.Category, 0);
				if (!slotIds.Contains(categoryOnly) && !slotIds.Contains(categoryAndSubcategory))
					return false;

				return true;
			}).ToList();
		}
		
		/// <summary>
		/// Packs a pair into one number. For example, category 3 and subcategory 5 give 3 * 32767 +
		/// 5 = 98306. Pairs stay distinct while subcategory lies between 0 and 32766.
		/// </summary>
		private static long GetCategorySubCategoryHash(int category, int subcategory)
		{
			return category * Int16.MaxValue + subcategory;
		}

		/// <summary>
		/// Orders items as follows. New-in-store items come first, then featured, then unlocked;
		/// the operands are swapped so that true sorts before false. Unlocked items follow
		/// ascending DisplayOrder. Locked items follow ascending mastery stars when itemA needs
		/// any, and otherwise ascending required city hall level.
		/// </summary>
		private static int SortShopItems(IAppItem itemA, IAppItem itemB)
		{
			int result = itemB.IsNewInStore.CompareTo(itemA.IsNewInStore);

			if (result == 0)
			{
				result = itemB.IsFeatured.CompareTo(itemA.IsFeatured);

				if (result == 0)
				{
                    result = itemB.IsUnlocked.CompareTo(itemA.IsUnlocked);

                    if (result == 0)
                    {
    					if (itemA.IsUnlocked)
    						result = itemA.DisplayOrder.CompareTo(itemB.DisplayOrder);
    
    					else
                        {
    						if (itemA.RequiredMasteryStars != 0)
    							result = itemA.RequiredMasteryStars.CompareTo(itemB.RequiredMasteryStars);
    						else
    							result = itemA.RequiredCityHallLevel.CompareTo(itemB.RequiredCityHallLevel);
    					}
                    }
				}
			}
			return result;
		}
	}
}
