/*
 * Null object implementing IAppItem with empty answers, so code holding an item can read any
 * property without a null check. One shared instance is created on the first read of Instance.
 * Flags are false, counts and ids are zero, and strings are empty. Item and CellBoardItem return
 * their own null objects.
 */
using System.Collections.Generic;
using Belsavel.Items;
using Belsavel.Game;
using UnityEngine;

namespace Belsavel.Game.Items
{
    public class NullAppItem : IAppItem
    {
        static NullAppItem _instance;
        public static NullAppItem Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new NullAppItem();
                }
                return _instance;
            }
        }

        public IItem Item { get { return NullItem.Instance; } }

        public ICellBoardItem CellBoardItem { get { return NullCellBoardItem.Instance; } }

        public int ItemId { get { return 0; } }
        public int Category { get { return 0; } }
        public int SubCategory { get { return 0; } }
        public int BonusMasteryStars { get { return 0; } }
        public bool HasSeen { get { return false; } }
        public bool IsFeatured { get { return false; } }
        public bool IsUnlocked { get { return false; } }
        public bool IsDecoration { get { return false; } }
        public bool IsRotatable { get { return false; } }
        public bool IsNewInStore { get { return false; } }
        public bool IsBusiness { get { return false; } }
        public bool IsRoad { get { return false; } }
        public bool IsHouse { get { return false; } }
        public bool IsCivicBuilding { get { return false; } }
        public bool IsLandmark { get { return false; } }
        public bool IsContainer { get { return false; } }
        public bool IsTimedOrderBuilding { get { return false; } }
        public bool IsPOI { get { return false; } }
        public bool IsWatchToEarn { get { return false; } }
        public bool IsHouseContainer { get { return false; } }
        public bool IsBusinessContainer { get { return false; } }
        public int Population { get { return 0; } }
        /// <summary>
        /// int.MaxValue makes any check of the form current &gt;= required fail for every level
        /// below int.MaxValue, so these requirements are never met.
        /// </summary>
        public int RequiredCityHallLevel { get { return int.MaxValue; } }
        public int RequiredMasteryStars { get { return int.MaxValue; } }
        public int RequiredExpansionId { get { return 0; } }
        public int ContainerRevenueAmount { get { return 0; } }
        public int InitialUnlockedContainerSlots { get { return 0; } }
        public int TotalContainerSlots { get { return 0; } }
        public int DisplayOrder { get { return 0; } }
        public string FlavorText { get { return string.Empty; } }
        /// <summary>
        /// Reports NotLocked even though IsUnlocked is false, and the lock text and image path
        /// below are empty to match.
        /// </summary>
        public ItemLockedReason ItemLockedReason { get { return ItemLockedReason.NotLocked; } }
        public string ItemLockedShortText { get { return string.Empty; } }
        public string ItemLockedImagePath { get { return string.Empty; } }
        public string UIImagePrefabName { get { return string.Empty; } }
        public string AudioActionOnTap { get { return string.Empty; } }
        public Vector3 ColliderOffset { get { return Vector3.zero; } }
        public Vector3 ColliderSize { get { return Vector3.zero; } }
        public bool IsDiscoverableLocation { get { return false; } }
        public bool IsTradeBuilding { get { return false; } }
        public bool IsBridge { get { return false; } }
        public bool IsUnbuiltBridge { get { return false; } }
        public bool IsCityHall { get { return false; } }
        public bool IsTrainStation { get { return false; } }
        public bool IsStorage { get { return false; } }
        public bool IsMarketPlace { get { return false; } }
        public bool IsBaseGoods { get { return false; } }
        public bool IsBaseGoodsStorage { get { return false; } }
        public bool IsMaterialStorage { get { return false; } }
        public bool IsCraft { get { return false; } }
        public bool IsPart { get { return false; } }
        public bool IsRepairOrderSetRepeatableItem { get { return false; } }
        public bool IsIndustry { get { return false; } }
        public bool IsBoardItem { get { return false; } }
        public bool IsOffboardItem { get { return false; } }
        public bool IsEventBuilding { get { return false; } }
        public bool NeedsRoadConnection { get { return false; } }
        public bool IsPermit { get { return false; } }
        public bool IsPremiumItem { get { return false; } }
        public bool IsUnlockedByWorldEvent { get { return false; } }
        public bool ShouldShowConfirmOnStore { get { return false; } }
        /// <summary>
        /// The only member here that returns null, so callers reading SourceInfo still need a null
        /// check.
        /// </summary>
        public SourceInfoMessage SourceInfo { get { return null; } }
        /// <summary>
        /// None is the same value AppCategorySlotList returns when a lookup finds nothing.
        /// </summary>
        public AppCategoryId AppCategoryId { get { return AppCategoryId.None; } }
        public AppCategorySlotDisplayIndex AppCategorySlotDisplayIndex { get { return AppCategorySlotDisplayIndex.None; } }
        /// <summary>
        /// A fresh empty dictionary is returned on every read, so entries a caller adds are not
        /// kept.
        /// </summary>
        public Dictionary<int, int> ItemLimits { get { return new Dictionary<int, int>(); } }
        public bool IsBaseItem { get { return false; } }

        /// <summary>
        /// All cost and limit queries return zero, and HasMaxNumberForCityHallLevel reports false.
        /// </summary>
        public int GetNextHouseCost() { return 0; }

        public int GetNextCivicBuildingCost() { return 0; }

        public int GetNextContainerCost() { return 0; }

        public int LimitForLevel (int currentLevel) { return 0; }

        public bool HasMaxNumberForCityHallLevel() { return false; }
    }
}
