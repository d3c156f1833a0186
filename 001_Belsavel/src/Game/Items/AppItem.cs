/*
 * Wraps one AppItemMessage and answers the game's questions about that item: its category tests,
 * lock state, placement limit, store flags and next purchase cost. Plain values come straight from
 * the message. Category tests read the CellBoardItem built from the message in the constructor.
 * Lock state, limits and costs are worked out again on every read from shared singletons (user
 * info, user stats, upgrade manager, board, storage, world event manager), so they follow the
 * player's current state. Only the category id and its display index are cached on the instance.
 */
using System.Collections.Generic;
using Belsavel.Items;

using Belsavel.Core;
using Belsavel.CellBoard;
using Belsavel.Game.WorldEvent;

namespace Belsavel.Game.Items
{
	public class AppItem : IAppItem
	{
		/// <summary>
		/// Subcategory values are reused across categories. For example, 1 means material storage,
		/// market place, house container or bridge depending on the category. Every subcategory
		/// test here is therefore paired with a category test.
		/// </summary>
		public const int ITEM_SUBCATEGORY_STORAGE_MATERIAL = 1;
		public const int ITEM_SUBCATEGORY_STORAGE_BASEGOODS = 2;
		
		public const int ITEM_SUBCATEGORY_MARKET_PLACE = 1;
		public const int ITEM_SUBCATEGORY_TIMED_ORDER = 2;
		
		public const int ITEM_SUBCATEGORY_POI = 2;
		public const int ITEM_SUBCATEGORY_DISCOVERABLE = 3;
		public const int ITEM_SUBCATEGORY_WATCH_TO_EARN = 4;

		public const int ITEM_SUBCATEGORY_CONTAINER_HOUSES = 1;
		public const int ITEM_SUBCATEGORY_CONTAINER_BUSINESSES = 2;

		public const int ITEM_SUBCATEGORY_BRIDGE = 1;
		
		public enum ItemCategory
		{
			EventBuilding = 1,
			Civic = 2,
			Business = 3,
			House = 4,
			Industry = 5,
			Container = 6,
			CityHall = 7,
			Storage = 9,
			BaseGoodsProducer = 10,
			Road = 11,
			Portal = 12,
			Trade = 13,
			Deco = 14,
			Landmark = 15,
			Part = 20,
			Craft = 21,
			BaseGoods = 22,
			Permit = 23,
			Doober = 24,
		};
		
		private AppItemMessage _message;

		/// <summary>
		/// Item and CellBoardItem are built once here from the message's sub-messages and are never
		/// replaced.
		/// </summary>
		public AppItem(AppItemMessage message)
		{
			_message = message;
			
			Item = new global::Belsavel.Items.Item(message.baseItem);
			CellBoardItem = new global::Belsavel.Items.CellBoardItem(message.cellboardItem);
		}

		/// <summary>
		/// A single dictionary shared by every instance, returned by ItemLimits when the message
		/// has no limits.
		/// </summary>
		private static Dictionary<int, int> _emptyDictionary = new Dictionary<int, int>();
		
		public IItem Item { get; private set; }
		public ICellBoardItem CellBoardItem { get; private set; }

		public int Category {
			get {
				return CellBoardItem.Category;
			}
		}

		public int SubCategory {
			get {
				return (int)CellBoardItem.SubCategory;
			}
		}

		public bool IsRotatable {
			get {
				return _message.isRotatable;
			}
		}

		/// <summary>
		/// A missing offset or size in the message reads as Vector3.zero rather than throwing.
		/// </summary>
		public UnityEngine.Vector3 ColliderOffset {
			get {
				if (_message.colliderOffset == null) {
					return UnityEngine.Vector3.zero;
				}
				return _message.colliderOffset.Vec3;
			}
		}

		public UnityEngine.Vector3 ColliderSize {
			get {
				if (_message.colliderSize == null) {
					return UnityEngine.Vector3.zero;
				}
				return _message.colliderSize.Vec3;
			}
		}
		
		public int BonusMasteryStars {
			get {
				return _message.bonusMasteryStars;
			}
		}
		
		public string FlavorText {
			get {
				return _message.flavorText;
			}
		}

		public int Population {
			get {
				return _message.population;
			}
		}
		
		public int ItemId {
			get {
				return CellBoardItem.ItemId;
			}
		}

		public int RequiredCityHallLevel {
			get {
				return _message.requiredCityHallLevel;
			}
		}

		public int RequiredMasteryStars {
			get {
				return _message.requiredMasteryStars;
			}
		}

		public int RequiredExpansionId {
			get {
				return _message.requiredExpansionId;
			}
		}

		public int ContainerRevenueAmount {
			get {
				return _message.containerRevenueAmount;
			}
		}
		
		public bool IsTrainStation {
			get {
				return CellBoardItem.Category == (int)ItemCategory.BaseGoodsProducer;
			}
		}

		public bool IsCivicBuilding {
			get {
				return CellBoardItem.Category == (int)ItemCategory.Civic;
			}
		}
		
		/// <summary>
		/// Covers both subcategory 2 and subcategory 3 civic buildings, so every discoverable
		/// location is also a POI.
		/// </summary>
		public bool IsPOI {
			get {
				return (IsCivicBuilding 
				        && (CellBoardItem.SubCategory == ITEM_SUBCATEGORY_POI 
				      || CellBoardItem.SubCategory == ITEM_SUBCATEGORY_DISCOVERABLE));
			}
		}
		
		public bool IsWatchToEarn {
			get {
				return (IsCivicBuilding 
				        && CellBoardItem.SubCategory == ITEM_SUBCATEGORY_WATCH_TO_EARN);
			}
		}
		
		public bool IsDiscoverableLocation {
			get {
				return (IsPOI 
				         && CellBoardItem.SubCategory == ITEM_SUBCATEGORY_DISCOVERABLE);
			}
		}

		public bool IsBusiness {
			get {
				return CellBoardItem.Category == (int)ItemCategory.Business;
			}
		}
		
		public bool IsHouse {
			get {
				return CellBoardItem.Category == (int)ItemCategory.House;
			}
		}

		public bool IsIndustry {
			get {
				return CellBoardItem.Category == (int)ItemCategory.Industry;
			}
		}
		
		public bool IsStorage {
			get {
				return CellBoardItem.Category == (int)ItemCategory.Storage;
			}
		}
		
		public bool IsBaseGoodsStorage {
			get {
				return (IsStorage 
				        && CellBoardItem.SubCategory == ITEM_SUBCATEGORY_STORAGE_BASEGOODS);
			}
		}

		public bool IsMaterialStorage {
			get {
				return (IsStorage 
				        && CellBoardItem.SubCategory == ITEM_SUBCATEGORY_STORAGE_MATERIAL);
			}
		}

		public bool IsContainer {
			get {
				return CellBoardItem.Category == (int)ItemCategory.Container;
			}
		}
		
		public bool IsHouseContainer {
			get {
				return (IsContainer && 
				        (CellBoardItem.SubCategory == ITEM_SUBCATEGORY_CONTAINER_HOUSES));
			}
		}
		
		public bool IsBusinessContainer {
			get {
				return (IsContainer && 
				        (CellBoardItem.SubCategory == ITEM_SUBCATEGORY_CONTAINER_BUSINESSES));
			}
		}

		public bool IsRoad {
			get {
				return CellBoardItem.Category == (int)ItemCategory.Road;
			}
		}
		
		public bool IsCityHall {
			get {
				return CellBoardItem.Category == (int)ItemCategory.CityHall;
			}
		}
		
		public bool IsPart {
			get {
				return CellBoardItem.Category == (int)ItemCategory.Part;
			}
		}
		
		public bool IsRepairOrderSetRepeatableItem {
			get {
				return AppRepairOrderSetManager.Instance.GetOrderSetEntity(ItemId) != null;
			}
		}
		
		public bool IsBaseGoods {
			get {
				return CellBoardItem.Category == (int)ItemCategory.BaseGoods;
			}
		}

		public bool IsCraft {
			get {
				return CellBoardItem.Category == (int)ItemCategory.Craft;
			}
		}

		public bool IsPermit {
			get {
				return CellBoardItem.Category == (int)ItemCategory.Permit;
			}
		}
		
		public bool IsPremiumItem { 
			get { 
				return CellBoardItem.FavorCost > 0; 
			} 
		}

		public bool IsUnlockedByWorldEvent {
			get {
				return AppWorldEventManagerFactory.GetAppWorldEventManager().IsReward(ItemId, true);
			}
		}
		
		public bool IsTradeBuilding {
			get {
				return CellBoardItem.Category == (int)ItemCategory.Trade;
			}
		}

		public bool IsBridge {
			get {
				return IsRoad && CellBoardItem.SubCategory == ITEM_SUBCATEGORY_BRIDGE;
			}
		}
		
		/// <summary>
		/// A road bridge that is the base item of its upgrade chain.
		/// </summary>
		public bool IsUnbuiltBridge {
			get {
				return IsBridge && IsBaseItem;
			}
		}

		public bool IsMarketPlace {
			get {
				return IsTradeBuilding && CellBoardItem.SubCategory == ITEM_SUBCATEGORY_MARKET_PLACE;
			}
		}
		
		public bool IsTimedOrderBuilding {
			get {
				return IsTradeBuilding && CellBoardItem.SubCategory == ITEM_SUBCATEGORY_TIMED_ORDER;
			}
		}

		public bool IsLandmark {
			get {
				return CellBoardItem.Category == (int)ItemCategory.Landmark;
			}
		}
		
		/// <summary>
		/// Discoverable locations are excluded before the category tests, even though they are
		/// civic buildings. Other civic buildings need a road only when the upgrade manager reports
		/// no valid next-level item for them.
		/// </summary>
		public bool NeedsRoadConnection {
			get {
				if (IsDiscoverableLocation) {
					return false;
				}
				
				if (IsHouse || IsBusiness || IsContainer || IsLandmark) {
					return true;
				}
				if (IsCivicBuilding) {
					return !ItemUpgradeManager.Instance.NextLevelItem(ItemId).IsValid();
				}

				return false;
			}
		}

		public bool IsBoardItem {
			get {
				return IsHouse || IsBusiness || IsStorage 
						|| IsIndustry || IsTrainStation || IsCityHall || IsContainer 
						|| IsCivicBuilding || IsTradeBuilding || IsLandmark || IsDecoration || IsEventBuilding
						|| IsBridge;
			}
		}

		public bool HasSeen {
			get {
				return SeenFlagManager.HasSeen(ItemId.ToString(), SeenFlagType.Item);
			}
		}
		
		/// <summary>
		/// An item counts as new only when it has a level or star requirement, is currently
		/// unlocked and has not been marked seen.
		/// </summary>
		public bool IsNewInStore {
			get {
				return !IsDefault && IsUnlocked && !HasSeen;
			}
		}

		public bool IsFeatured {
			get {
				return GameContextModel<global::Belsavel.Market.CategorySlotDictionaryMessage, AppCategorySlotList>.Instance
				                  .IsFeaturedItem(this);
			}
		}
		
		public int DisplayOrder {
			get {
				return _message.displayOrder;
			}
		}
		
		public int PresaleCost {
			get {
				return CellBoardItem.PresaleCost;
			}
		}
		
		/// <summary>
		/// An item is default when it has neither a city hall level requirement nor a mastery star
		/// requirement above zero.
		/// </summary>
		public bool IsDefault {
			get {
				return (_message.requiredCityHallLevel <= 0
				   			&& _message.requiredMasteryStars <= 0);
			}
		}
		
		public bool ShouldShowConfirmOnStore {
			get {
				return IsBusiness || IsHouse || IsCivicBuilding;
			}
		}
		
		public SourceInfoMessage SourceInfo {
			get {
				return _message.sourceInfo;
			}
		}
		
		public bool IsUnlocked {
			get {
				return ItemLockedReason == ItemLockedReason.NotLocked;
			}
		}

		public bool IsDecoration {
			get {
				return CellBoardItem.Category == (int)ItemCategory.Deco;
			}
		}

		/// <summary>
		/// Every test in this set also holds for a category listed in IsBoardItem, so an offboard
		/// item can be a board item as well.
		/// </summary>
		public bool IsOffboardItem {
			get {
				return IsTrainStation || IsStorage || IsEventBuilding 
						|| IsTradeBuilding || IsDiscoverableLocation || IsTimedOrderBuilding || IsBridge;
			}
		}

		public bool IsEventBuilding {
			get {
				return Category == (int)ItemCategory.EventBuilding; // Event Buildings
			}
		}

		public int InitialUnlockedContainerSlots {
			get {
				return _message.initialUnlockedContainerSlots;
			}
		}

		public int TotalContainerSlots {
			get {
				return _message.totalContainerSlots;
			}
		}

		/// <summary>
		/// Checks run in a fixed order, and the first one that fails is reported. A player at city
		/// hall level 3 with an item that needs level 5 and is also at its limit gets
		/// LockedByCityHallLevel. An item that is not early unlocked never reaches the level, star
		/// or limit checks; it reports a world event lock when it is a world event reward, and
		/// otherwise reports the early-unlock lock.
		/// </summary>
		public ItemLockedReason ItemLockedReason
		{
			get
			{
				if (!CellBoardItem.IsEarlyUnlocked)
				{
					if (IsUnlockedByWorldEvent)
						return ItemLockedReason.LockByWorldEvent;
					return ItemLockedReason.LockByNeedsEarlyUnlock;
				}
				
				int cityHallLevel = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel;
				if (cityHallLevel < RequiredCityHallLevel) 
				{
					return ItemLockedReason.LockedByCityHallLevel;
				}
				
				int masteryStarsTotal = GameContextModel<global::Belsavel.UserStat.SharedUserStatDictionaryMessage, AppUserStats>.Instance.MasteryStarHistoricalTotal;
				if (masteryStarsTotal < RequiredMasteryStars) 
				{
					return ItemLockedReason.LockedByMasteryStars;
				}
				
				if (HasMaxNumberForCityHallLevel()) 
				{
					return ItemLockedReason.LockByLimit;
				}

				return ItemLockedReason.NotLocked;
			}
		}

		/// <summary>
		/// A world event lock with no threshold, and any reason without a case here, falls through
		/// to an empty string.
		/// </summary>
		public string ItemLockedShortText
		{
			get
			{
				switch (ItemLockedReason)
				{
					case ItemLockedReason.LockedByCityHallLevel:
						// NextLevelForLimitChange returns the required level while the player is
						// below it, and otherwise returns the next level that raises the limit.
						return string.Format(AppSharedStrings.ItemLockedLevelString, NextLevelForLimitChange());
					case ItemLockedReason.LockByLimit:
						return AppSharedStrings.ItemLockedMaxLevelString;
					case ItemLockedReason.LockByNeedsEarlyUnlock:
						return "Quest"; 
					case ItemLockedReason.LockByWorldEvent:
						var threshold = AppWorldEventManagerFactory.GetAppWorldEventManager().GetThresholdForRewardItemId(ItemId);
				        if (threshold.HasValue)
						    return string.Format(GameContextModel<global::Belsavel.Core.GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey("WORLD_EVENT:SHOP_LOCKED_REWARD_SHORT",threshold.Value));
					    break;
					case ItemLockedReason.LockedByMasteryStars:
						return string.Format(AppSharedStrings.ItemLockedMasteryStarsString, RequiredMasteryStarsForLimitChange());
				}
				
				return string.Empty;
			}
		}
		
		/// <summary>
		/// A world event lock shows the thumbnail of the event's item. Every other reason is looked
		/// up by its numeric value in the constants' image table, and an empty string is returned
		/// when the reason has no entry.
		/// </summary>
		public string ItemLockedImagePath
		{
			get
			{
				var reason = (int)ItemLockedReason;
				if (reason == (int)ItemLockedReason.LockByWorldEvent)
				{
					var eventId = AppWorldEventManagerFactory.GetAppWorldEventManager().EventItemId;
					var eventItem = ItemFactory.LoadById<ICellBoardItem>(eventId);
					return eventItem.Thumbnail;
				}
				
				var itemLockedImage = GameContextModel<AppConstantsMessage, AppConstants>.Instance.ItemLockedImage;
				if (itemLockedImage.ContainsKey(reason))
				{
					return GameContextModel<AppConstantsMessage, AppConstants>.Instance.ItemLockedImage[reason];
				}
				return string.Empty;

			}
		}
		
		/// <summary>
		/// When the message asks for a thumbnail, the result is empty. A board item with no prefab
		/// name falls back to "item_" followed by its id. A non-board item returns its prefab name
		/// as is, which may be empty or null.
		/// </summary>
		public string UIImagePrefabName {
			get {
				if (_message.shouldUseThumbnail) {
					return string.Empty;
				}
				
				var prefabName = CellBoardItem.PrefabName;

				if (string.IsNullOrEmpty(prefabName) && IsBoardItem) {
					prefabName = "item_" + ItemId.ToString();
				}

				return prefabName;
				
			}
		}
		
		public string AudioActionOnTap {
			get {
				return _message.audioActionOnTap;
			}
		}

		/// <summary>
		/// Cached on first read. Category and subcategory come from the message and never change,
		/// so the value cannot go stale.
		/// </summary>
		private AppCategoryId? _appCategoryId;
		public AppCategoryId AppCategoryId {
			get {
				if (_appCategoryId == null) {
					_appCategoryId = new AppCategoryId(CellBoardItem.Category, CellBoardItem.SubCategory);
				}
				return _appCategoryId.Value;
			}
		}

		private AppCategorySlotDisplayIndex? _appCategorySlotDisplayIndex;
		public AppCategorySlotDisplayIndex AppCategorySlotDisplayIndex {
			get {
				if (_appCategorySlotDisplayIndex == null) {
					_appCategorySlotDisplayIndex = this.AppCategoryId.GetDisplayIndex();
				}
				return _appCategorySlotDisplayIndex.Value;
			}
		}
		
		public Dictionary<int, int> ItemLimits {
			get {
				if (_message.itemLimits == null) {
					return _emptyDictionary;
				}
				return _message.itemLimits.data;
			}
		}
		
		public bool IsBaseItem {
			get {
				return ItemUpgradeManager.Instance.IsBaseItem(ItemId);
			}
		}

		/// <summary>
		/// Limits always come from the base item of the upgrade chain, so every level shares one
		/// limit. The start value is the base item's MaxAllowed, raised to the largest table value
		/// whose key is at or below the level. With MaxAllowed 1, limits {3:2, 5:4} and level 4,
		/// the limit is 2. With no table, a MaxAllowed of 0 means unlimited (int.MaxValue). With a
		/// table whose keys all exceed the level, 0 stays 0.
		/// </summary>
		public int LimitForLevel(int userLevel) {
			var baseItem = ItemUpgradeManager.Instance.BaseItem(ItemId);
			var appBaseItem = ItemFactory.LoadById<IAppItem>(baseItem.ItemId);

			int limit = baseItem.MaxAllowed;
			
			if (!appBaseItem.ItemLimits.IsEmpty()) 
			{
				foreach (var itemLimit in appBaseItem.ItemLimits)
				{
					if (userLevel >= itemLimit.Key) {
						limit = System.Math.Max(limit, itemLimit.Value);
					}
				}
			}
			else 
			{
				if (limit == 0) 
				{
					limit = int.MaxValue;
				}
			}
			
			return limit;
		}
		
		public bool HasMaxNumberForCityHallLevel()
		{
			return HasMaxNumberForLevel(GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel);
		}
		
		/// <summary>
		/// An unlimited item is never at max. Otherwise copies in storage and board cells counted
		/// under this item's id are added together. With a limit of 2, one stored copy and one
		/// placed copy, the item is at max.
		/// </summary>
		public bool HasMaxNumberForLevel(int level)
		{
			int upgradeLimit = LimitForLevel(level);
			if (upgradeLimit != int.MaxValue) {
				var itemInIventory = BoardStorageManager.Instance.GetNumberInStorage(ItemId);
				var itemInBoard = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellsWithBaseItemId(ItemId).Length;
				return (itemInIventory + itemInBoard) >= upgradeLimit;
			}
			
			return false;
		}
		
		
		/// <summary>
		/// House prices grow with the total number of houses, using the house base price from the
		/// constants. Civic buildings and containers use their own Cost and a count kept per item
		/// id.
		/// </summary>
		public int GetNextHouseCost()
		{
			var accumulativeQuantity = GameContextModel<global::Belsavel.UserStat.SharedUserStatDictionaryMessage, AppUserStats>.Instance.AccumulativeHouseQuantity;
			return GetNextItemCost(accumulativeQuantity,
								GameContextModel<AppConstantsMessage, AppConstants>.Instance.HouseBasePrice,
			       				GameContextModel<AppConstantsMessage, AppConstants>.Instance.HousePriceMultiplier,
			       				GameContextModel<AppConstantsMessage, AppConstants>.Instance.HousePricePower);
		}
		
		public int GetNextCivicBuildingCost ()
		{
			var accumulativeQuantity = GameContextModel<global::Belsavel.UserStat.SharedUserStatDictionaryMessage, AppUserStats>.Instance.CivicBuildingQuantity(ItemId);

			return GetNextItemCost(accumulativeQuantity, 
			                 CellBoardItem.Cost,
							GameContextModel<AppConstantsMessage, AppConstants>.Instance.CivicPriceMultiplier, 
			                GameContextModel<AppConstantsMessage, AppConstants>.Instance.CivicPricePower);
		}
		
		public int GetNextContainerCost()
		{
			var accumulativeQuantity = GameContextModel<global::Belsavel.UserStat.SharedUserStatDictionaryMessage, AppUserStats>.Instance.ContainerQuantity(ItemId);
			return GetNextItemCost(accumulativeQuantity,
			                 		CellBoardItem.Cost,
			       					GameContextModel<AppConstantsMessage, AppConstants>.Instance.ContainerPriceMultiplier,
			       					GameContextModel<AppConstantsMessage, AppConstants>.Instance.ContainerPricePower);
		}

		/// <summary>
		/// Equality and the hash both use Item.ItemId, so any IAppItem whose Item has the same id
		/// compares equal, whatever its type.
		/// </summary>
		public override bool Equals (object y)
		{
			return (y is IAppItem ? (this.Item.ItemId == (y as IAppItem).Item.ItemId) : false);
		}

		public override int GetHashCode ()
		{
			return this.Item.ItemId.GetHashCode();
		}
		
		#region private
		/// <summary>
		/// Returns the smallest table level above the current city hall level whose limit is higher
		/// than the current one, or int.MaxValue when none exists. With MaxAllowed 1, limits {3:2,
		/// 5:2, 7:4} and level 4, the current limit is 2. Level 5 does not raise it and level 7
		/// does, so the result is 7.
		/// </summary>
		private int NextLevelForLimitChange() {
			var cityHallLevel = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel;
			if (cityHallLevel < RequiredCityHallLevel) {
				return RequiredCityHallLevel;
			}
			
			var newLevel = int.MaxValue;
			
			var baseItem = ItemUpgradeManager.Instance.BaseItem(ItemId);
			var appBaseItem = ItemFactory.LoadById<IAppItem>(baseItem.ItemId);
			
			if (!appBaseItem.ItemLimits.IsEmpty()) {
				var itemLimits = appBaseItem.ItemLimits;

				// we use this to check whether fulfill hte requirement of city hall level
				var currentLimit = LimitForLevel(cityHallLevel);
				
				foreach (var itemlimit in itemLimits) {
					if (itemlimit.Key <= cityHallLevel) {
						continue;
					}
					
					if (itemlimit.Value > currentLimit && itemlimit.Key < newLevel) {
						newLevel = itemlimit.Key;
					}
				}
			}
		
			return newLevel;
		}
		
		/// <summary>
		/// Returns how many more stars are needed rather than a target. A player with 10 stars
		/// facing a requirement of 15 gets 5. Past the requirement, the limit table's keys are
		/// compared with the star total, using the same search as NextLevelForLimitChange. The
		/// result is clamped at 0 and is int.MaxValue minus the stars when no key qualifies.
		/// </summary>
		private int RequiredMasteryStarsForLimitChange() {
			var masteryStars = GameContextModel<global::Belsavel.UserStat.SharedUserStatDictionaryMessage, AppUserStats>.Instance.MasteryStarHistoricalTotal;
			if (masteryStars < RequiredMasteryStars) {
				return RequiredMasteryStars - masteryStars;
			}
			
			var requiredMasteryStars = int.MaxValue;
			
			var baseItem = ItemUpgradeManager.Instance.BaseItem(ItemId);
			var appBaseItem = ItemFactory.LoadById<IAppItem>(baseItem.ItemId);
			
			if (!appBaseItem.ItemLimits.IsEmpty()) {
				var itemLimits = appBaseItem.ItemLimits;

				var currentLimit = LimitForLevel(masteryStars);
				
				foreach (var itemlimit in itemLimits) {
					if (itemlimit.Key <= masteryStars) {
						continue;
					}
					
					if (itemlimit.Value > currentLimit && itemlimit.Key < requiredMasteryStars) {
						requiredMasteryStars = itemlimit.Key;
					}
				}
			}
		
			return  System.Math.Max(requiredMasteryStars - masteryStars, 0);
		}
		
		/// <summary>
		/// Computes round(basePrice + quantity^power * multiplier), and a quantity of zero or less
		/// gives basePrice. With base 100, multiplier 50, power 1.5 and quantity 4, this is 100 + 8
		/// * 50 = 500.
		/// </summary>
		private int GetNextItemCost(int accumulativeQuantity, int basePrice, int multiplier, float power)
		{
			float calced = 0.0f;
			if (accumulativeQuantity > 0) {
				calced = UnityEngine.Mathf.Pow(accumulativeQuantity, power);
			}
			return UnityEngine.Mathf.RoundToInt(basePrice + (calced * multiplier));
		}
		#endregion
	}
}
