/*
 * Registers a named live integer counter for each value the game displays, once, when this type is
 * first used. The counters cover the timed order reward currency, mastery stars, two storage
 * totals, each permit subcategory, the world event progress, and the repeatable item of each
 * repair order set. Each counter is built from four delegates: a getter that reads the current
 * amount, a sum function, and a pair that hooks and unhooks a change notification on the manager
 * that owns the value. The key helpers build the names these counters are stored under, so other
 * code can read them or listen for changes through the base DisplayValueManager calls.
 */
using System;
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.Game.Items;
using Belsavel.Game.WorldEvent;
using Belsavel.Items;
using UnityEngine;

namespace Belsavel.Game
{
	public class AppDisplayValueManager : DisplayValueManager
	{
        public static string kBoardwalkTicketsKey;
		public static string kMasteryStarsKey;
		public static string kMaterialStorageKey;
		public static string kBaseGoodsStorageKey;
		public static string kEventItemKey;

		/// <summary>
		/// Private, so only code inside this class could create an instance; everything here is
		/// used through static members.
		/// </summary>
		private AppDisplayValueManager()
		{
		}

        static AppDisplayValueManager()
		{
            // The keys are assigned before any Register call because each registration stores its
            // counter under one of these fields, and they are null until set.
            kBoardwalkTicketsKey = GetKeyForCurrencyId(AppConstants.Instance.TimedOrderSetRewardCurrencyId);
			kMasteryStarsKey = "MasteryStars";
			kMaterialStorageKey = "MaterialStorage";
			kBaseGoodsStorageKey = "BaseGoodsStorage";
			kEventItemKey = "EventItem";

            // The permit and repair order set lists are read only here, so only the entries
            // present at first use get counters.
            RegisterBoardwalkTickets();
			RegisterMasteryStars();
			RegisterMaterialStorage();
			RegisterBaseGoodsStorage();
			RegisterAllPermits();
			RegisterEventItem();
			RegisterRepairOrderSetRepeatableItems();
		}

		private static void RegisterBoardwalkTickets()
		{
			// Holds the one wrapper currently subscribed to OnUserCurrencyChanged. The hook and
			// unhook lambdas share it through the closure, so hooking again first detaches the
			// earlier wrapper, and at most one wrapper stays attached.
			Action<HashSet<int>> callback = null;

			IDisplayValue<int> displayValue =
				new DisplayValue<int>(
					() => {
						// The balance is cast to int to fit the counter's type.
						return (int)CurrencyManagerFactory.GetCurrencyManager().GetUserCurrency(AppConstants.Instance.TimedOrderSetRewardCurrencyId).Amount;
					},
					(left, right) => {
						return left + right;
					},
					opAdd => {
						if (callback != null) {
							CurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged -= callback;
						}
						// The currency event reports a set of changed ids, so the wrapper forwards
						// to opAdd only when the reward currency is in that set; changes to other
						// currencies are ignored.
						callback = currencyIds => {
							if (currencyIds.Contains(AppConstants.Instance.TimedOrderSetRewardCurrencyId)) {
								opAdd();
							}
						};
                        CurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged += callback;
					},
					opRemove => {
                        // Ignores its argument and detaches whichever wrapper was created last.
                        CurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged -= callback;
					}
				);

			RegisterIDisplayValue(kBoardwalkTicketsKey, displayValue);
		}

		private static void RegisterMasteryStars()
		{
            IDisplayValue<int> displayValue =
				new DisplayValue<int>(
					() => {
						return AppItemSummaries.Instance.MasteryStars.TotalValue;
					},
					(left, right) => {
						return left + right;
					},
					opAdd => {
						AppItemSummaries.OnMasteryStarsChanged += opAdd;
					},
					opRemove => {
						AppItemSummaries.OnMasteryStarsChanged -= opRemove;
					}
				);

			RegisterIDisplayValue(kMasteryStarsKey, displayValue);
		}

		private static void RegisterMaterialStorage()
		{
			// A storage cell's type is its item's subcategory, so the counter needs no storage cell
			// on the board when this type is first touched.
			int storageType = AppItem.ITEM_SUBCATEGORY_STORAGE_MATERIAL;
			IDisplayValue<int> displayValue =
				new DisplayValue<int>(
					() => {
						return BoardStorageManager.Instance.GetCurrentTotalItemCountForType(storageType);
					},
					(left, right) => {
						return left + right;
					},
					opAdd => {
						BoardStorageManager.OnStorageChanged += opAdd;
					},
					opRemove => {
						BoardStorageManager.OnStorageChanged -= opRemove;
					}
				);
			RegisterIDisplayValue(kMaterialStorageKey, displayValue);
		}

		private static void RegisterBaseGoodsStorage()
		{
			// Follows the same pattern as the material counter but with the base goods
			// subcategory. Both counters listen to the same OnStorageChanged event, so any storage
			// change notifies both.
			int storageType = AppItem.ITEM_SUBCATEGORY_STORAGE_BASEGOODS;
			IDisplayValue<int> displayValue =
				new DisplayValue<int>(
					() => {
						return BoardStorageManager.Instance.GetCurrentTotalItemCountForType(storageType);
					},
					(left, right) => {
						return left + right;
					},
					opAdd => {
						BoardStorageManager.OnStorageChanged += opAdd;
					},
					opRemove => {
						BoardStorageManager.OnStorageChanged -= opRemove;
					}
				);
			RegisterIDisplayValue(kBaseGoodsStorageKey, displayValue);
		}

		private static void RegisterAllPermits()
		{
			List<Permit> allPermits = PermitManager.Instance.GetAllPermits();
			for (int i = 0; i < allPermits.Count; i++) {
				Permit permit = allPermits[i];
				// Copied into a local inside the loop so that each getter closes over its own
				// subcategory.
				int subcategory = permit.SubCategory;
				IDisplayValue<int> displayValue =
					new DisplayValue<int>(
						() => {
							return PermitManager.Instance.GetPermitOwnedCountForSubCategory(subcategory);
						},
						(left, right) => {
							return left + right;
						},
						opAdd => {
							// Permit counts are refreshed on storage changes; no permit-specific
							// event is used.
							BoardStorageManager.OnStorageChanged += opAdd;
						},
						opRemove => {
							BoardStorageManager.OnStorageChanged -= opRemove;
						}
					);
				// The key depends only on the subcategory: subcategory 7 gives "PermitId7Key", so
				// permits that share a subcategory also share a key.
				RegisterIDisplayValue(GetKeyForPermit(permit), displayValue);
			}
		}

		private static void RegisterRepairOrderSetRepeatableItems()
		{
			Dictionary<int, AppRepairOrderSetEntity> orderSetInfo = GameContextModel<AppRepairOrderSetEntityListMessage, AppRepairOrderSetList>.Instance.GetAllOrderSets();
			var iterator = orderSetInfo.GetEnumerator();

			while (iterator.MoveNext()) {
				AppRepairOrderSetEntity orderSet = iterator.Current.Value;

				// Captured once per loop pass, like the permit subcategory; the counter reports
				// how many of this item storage currently holds.
				int itemId = orderSet.RepeatableItemId;

				IDisplayValue<int> displayValue =
					new DisplayValue<int>(
						() => {
							return BoardStorageManager.Instance.GetNumberInStorage(itemId);
						},
						(left, right) => {
							return left + right;
						},
						opAdd => {
							BoardStorageManager.OnStorageChanged += opAdd;
						},
						opRemove => {
							BoardStorageManager.OnStorageChanged -= opRemove;
						}
					);
				// Item 42 is stored under "ItemId42Key".
				RegisterIDisplayValue(GetKeyForItemId(itemId), displayValue);
			}
		}

		private static void RegisterEventItem()
		{
			IDisplayValue<int> displayValue =
				new DisplayValue<int>(
					() => {
						// The world event manager is fetched from the factory on every read and
						// every hook; it is not cached.
						IAppWorldEventManager eventManager = AppWorldEventManagerFactory.GetAppWorldEventManager();
						return eventManager.CurrentProgress;
					},
					(left, right) => {
						return left + right;
					},
					opAdd => {
						AppWorldEventManagerFactory.GetAppWorldEventManager().OnUserCountChanged += opAdd;
					},
					opRemove => {
						AppWorldEventManagerFactory.GetAppWorldEventManager().OnUserCountChanged -= opRemove;
					}
				);
			RegisterIDisplayValue(kEventItemKey, displayValue);
		}

		public static int GetTotalPermitCountDisplayValue()
		{
			int sum = 0;
			HashSet<int> countedSubCategories = new HashSet<int>();
			List<Permit> allPermits = PermitManager.Instance.GetAllPermits();
			for (int i = 0; i < allPermits.Count; i++) {
				Permit permit = allPermits[i];
				// HashSet.Add returns false for a subcategory that has already been summed.
				// Because permits that share a subcategory share one key, skipping the repeats
				// prevents double counting: subcategories 3, 3 and 5 read PermitId3Key and
				// PermitId5Key once each.
				if (!countedSubCategories.Add(permit.SubCategory)) {
					continue;
				}
				sum += DisplayValueManager.GetDisplayValue<int>(GetKeyForPermit(permit));
			}
			return sum;
		}

		public static void RegisterOnPermitValueChanged(Action<bool> callback)
		{
			List<Permit> allPermits = PermitManager.Instance.GetAllPermits();
			for (int i = 0; i < allPermits.Count; i++) {
				Permit permit = allPermits[i];
				// Registers the callback once per permit, using the permit keys. The unregister
				// method walks the same list, so each callback added here is removed there.
				DisplayValueManager.RegisterOnValueChanged<int>(GetKeyForPermit(permit), callback);
			}
		}

		public static void UnregisterOnPermitValueChanged(Action<bool> callback)
		{
			List<Permit> allPermits = PermitManager.Instance.GetAllPermits();
			for (int i = 0; i < allPermits.Count; i++) {
				Permit permit = allPermits[i];
				DisplayValueManager.UnregisterOnValueChanged<int>(GetKeyForPermit(permit), callback);
			}
		}

		public static string GetKeyForStorageType(int storageType)
		{
			// Returns an empty string when no storage cell of this type is on the board, or when
			// the cell's item subcategory is neither 1 nor 2. Subcategory 1 maps to the material
			// key and subcategory 2 to the base goods key.
			StorageCellBehaviour storageCell = BoardStorageManager.Instance.GetStorageCellForType(storageType);
			if (storageCell == null) {
				return string.Empty;
			}

			if (storageCell.Cell.item.SubCategory == 1) {
				return kMaterialStorageKey;
			}
			if (storageCell.Cell.item.SubCategory == 2) {
				return kBaseGoodsStorageKey;
			}

			return string.Empty;
		}

		public static string GetKeyForPermit(Permit permit)
		{
			return GetKeyForPermit(permit.SubCategory);
		}

		public static string GetKeyForPermit(int subcategory)
		{
			return string.Format("PermitId{0}Key", subcategory);
		}

		public static string GetKeyForItemId(int itemId)
		{
			return string.Format("ItemId{0}Key", itemId);
		}
	}
}
