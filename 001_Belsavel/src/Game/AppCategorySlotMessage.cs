/*
 * Defines two value keys for the shop's category tree: AppCategoryId holds category and
 * subcategory ids, and AppCategorySlotDisplayIndex holds a position in the shop's display. Each
 * converts to the other through the shared AppCategorySlotList instance. Extension methods on
 * AppCategorySlotMessage read a slot's item ids, taking them from board storage for storage slots.
 * They also resolve and cache a slot's subcategory slots on first use. Other extensions count new
 * items using a per-frame cache, and search or test a slot's subtree recursively.
 */
using System;
using System.Linq;
using Belsavel.Game;
using System.Collections.Generic;
using Belsavel.Game.Items;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Items;
using Belsavel.Market;
using UnityEngine;

namespace Belsavel.Game
{
	public struct AppCategoryId
	{
		public int category;
		public int subCategory;
		
		/// <summary>
		/// Sentinel returned by GetCategoryId for a slot that has no category pairs.
		/// </summary>
		public static AppCategoryId None = new AppCategoryId(-1, -1);
		
		public AppCategoryId(int inCategory, int inSubcategory)
		{
			this.category = inCategory;
			this.subCategory = inSubcategory;
		}
		
		public AppCategorySlotDisplayIndex GetDisplayIndex()
		{
			return GameContextModel<CategorySlotDictionaryMessage, AppCategorySlotList>.Instance.GetCategorySlotDisplayIndex(this);
		}
		
		public override string ToString()
		{
			return "(" + category + ", " + subCategory + ")";
		}
		
		public override bool Equals(object obj)
		{
			if (obj is AppCategoryId)
			{
				AppCategoryId test = (AppCategoryId)obj;
				return this.category == test.category && this.subCategory == test.subCategory;
			}
			return false;
		}
		
		/// <summary>
		/// XOR hash, so equal ids always hash alike. Swapped pairs collide; for example, (3, 5) and
		/// (5, 3) both hash to 6.
		/// </summary>
		public override int GetHashCode()
		{
			return category ^ subCategory;
		 }
		
		/// <summary>
		/// Text key in the form "3-5" for category 3 and subcategory 5.
		/// </summary>
		public string Key
		{
			get
			{
				return (category + "-" + subCategory);
			}
		}
	}
	
	public struct AppCategorySlotDisplayIndex
	{
		public int categoryIndex;
		public int subCategoryIndex;
		
		public static AppCategorySlotDisplayIndex None = new AppCategorySlotDisplayIndex(-1, -1);
		
		public AppCategorySlotDisplayIndex(int inCategoryIndex, int inSubcategoryIndex)
		{
			this.categoryIndex = inCategoryIndex;
			this.subCategoryIndex = inSubcategoryIndex;
		}
		
		public AppCategoryId GetCategoryId()
		{
			return GameContextModel<CategorySlotDictionaryMessage, AppCategorySlotList>.Instance.GetCategoryId(this);
		}
		
		public override string ToString()
		{
			return "(" + categoryIndex + ", " + subCategoryIndex + ")";
		}
		
		public override bool Equals(object obj)
		{
			if (obj is AppCategorySlotDisplayIndex)
			{
				AppCategorySlotDisplayIndex test = (AppCategorySlotDisplayIndex)obj;
				return this.categoryIndex == test.categoryIndex && this.subCategoryIndex == test.subCategoryIndex;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			return categoryIndex ^ subCategoryIndex;
		}
	}
	
	public static class AppCategorySlotMessageExtensions
	{
		/// <summary>
		/// Storage slots ask BoardStorageManager for the ids held under their storage type. Other
		/// slots return their stored list, which callers check for null.
		/// </summary>
		public static List<int> GetItemIds(this AppCategorySlotMessage message)
		{
			if (message.IsStorageCategory())
				return BoardStorageManager.Instance.GetItemsFromStorageType(message.storageType);
			
			return message._itemIds;
		}
		
		/// <summary>
		/// Resolved once and cached on the message, so later changes to subCategorySlotIds are not
		/// picked up. Null results from LoadByIndex are dropped, so positions in the cached list
		/// can differ from positions in subCategorySlotIds.
		/// </summary>
		public static List<AppCategorySlotMessage> GetSubCategories(this AppCategorySlotMessage message)
		{
			if (message._subcategories == null)
			{
				message._subcategories = new List<AppCategorySlotMessage>();
				
				for (int i = 0; i < message.subCategorySlotIds.Count; i++)
				{
					AppCategorySlotMessage subcategory = GameContextModel<CategorySlotDictionaryMessage, AppCategorySlotList>.Instance.LoadByIndex(message.subCategorySlotIds[i]);
					message._subcategories.AddIfNotNull(subcategory);
				}
			}
			
			return message._subcategories;
		}
		
		/// <summary>
		/// Keyed by the slot's base name. One dictionary records the frame of the last count, and
		/// the other holds that count; slots sharing a name share one entry.
		/// </summary>
		private static Dictionary<string, int> _cachedNewItemCountFrames = new Dictionary<string, int>();
		private static Dictionary<string, int> _cachedNewItemCounts = new Dictionary<string, int>();
		/// <summary>
		/// Counts at most once per frame per name, and within the same frame returns the cached
		/// value. A slot with direct item ids counts its valid, new, visible items. A slot without
		/// them sums the counts of its subcategories recursively.
		/// </summary>
		public static int GetNewItemCount(this AppCategorySlotMessage message)
		{
			string categoryName = message.BaseCategorySlot.name;
			int timeFrame = _cachedNewItemCountFrames.GetValueOrDefault(categoryName, 0);

			if (Time.frameCount != timeFrame || !_cachedNewItemCounts.ContainsKey(categoryName))
			{
				int newItemCount = 0;
				
				List<int> itemIds = message.GetItemIds();
				if (itemIds != null && itemIds.Count > 0)
				{
					for (int i = 0; i < itemIds.Count; i++)
					{
						IAppItem appItem = ItemFactory.LoadById<IAppItem>(itemIds[i]);
						// Uses the non-storage filter, so loot board items and non-base items do
						// not add to the badge count.
						if (appItem.IsValid() && appItem.IsNewInStore == true && AppCategorySlotListExtensions.ShouldShowInMarketSlot(appItem))
						{
							newItemCount++;
						}
					}
				}
				else 
				{
					List<AppCategorySlotMessage> subCategories = GetSubCategories(message);
					for (int i = 0; i < subCategories.Count; i++)
					{
						newItemCount += GetNewItemCount(subCategories[i]);
					}
				}
				
				_cachedNewItemCounts[categoryName] = newItemCount;
				_cachedNewItemCountFrames[categoryName] = Time.frameCount;
			}
			
			return _cachedNewItemCounts.GetValueOrDefault(categoryName, 0);
		}
		
		/// <summary>
		/// Depth-first search that checks the slot's own ids before its subcategories. Returns the
		/// first slot holding the id, or null.
		/// </summary>
		public static AppCategorySlotMessage GetCategorySlotInChildrenForItemId(this AppCategorySlotMessage message, int itemId)
		{
			List<int> itemIds = message.GetItemIds();
			if (itemIds != null && itemIds.Contains(itemId))
				return message;
			
			List<AppCategorySlotMessage> subcategories = GetSubCategories(message);
			for (int i = 0; i < subcategories.Count; i++)
			{
				AppCategorySlotMessage foundSlot = GetCategorySlotInChildrenForItemId(subcategories[i], itemId);
				if (foundSlot != null)
					return foundSlot;
			}
			
			return null;
		}
		
		/// <summary>
		/// True when any slot in the subtree has a non-empty id list.
		/// </summary>
		public static bool HasItems(this AppCategorySlotMessage message)
		{
			List<int> itemIds = message.GetItemIds();
			if (itemIds != null && itemIds.Count > 0)
			{
				return true;
			}
			
			List<AppCategorySlotMessage> subcategories = message.GetSubCategories();
			for (int i = 0; i < subcategories.Count; i++)
			{
				if (subcategories[i].HasItems())
					return true;
			}
			return false;
		}
		
		public static bool IsStorageCategory(this AppCategorySlotMessage message)
		{
			return message.storageType != (int)BoardStorageType.None;
		}
		
		public static bool IsBusinessCategory(this AppCategorySlotMessage message)
		{
			return message.GetCategoryId().category == (int)AppItem.ItemCategory.Business;
		}
		
		/// <summary>
		/// Uses only the first category pair. A slot with no pairs maps to AppCategoryId.None.
		/// </summary>
		public static AppCategoryId GetCategoryId(this AppCategorySlotMessage message)
		{
			CategorySubcategoryPairMessage[] pairs = message.CategorySubcategoryPairs;
			if (pairs.IsEmpty())
				return AppCategoryId.None;
			
			return new AppCategoryId(pairs[0].category, pairs[0].subcategory);
		}
		
		public static AppCategorySlotDisplayIndex GetDisplayIndex(this AppCategorySlotMessage message)
		{
			return message.GetCategoryId().GetDisplayIndex();
		}
	}
}
