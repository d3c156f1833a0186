/*
 * Describes a game item through a large read-only surface: the underlying IItem and board item,
 * numeric ids, category and requirement values, display strings, collider offset and size, many
 * type flags, lock reason, category placement, per-level limits and source info, plus methods that
 * compute next costs and level limits.
 */
using Belsavel.Game;
using Belsavel.Items;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Game.Items
{
    public interface IAppItem
    {
        IItem Item { get; }
        ICellBoardItem CellBoardItem { get; }

        int ItemId { get; }
        int Category { get; }
        int SubCategory { get; }
        int InitialUnlockedContainerSlots { get; }
        int TotalContainerSlots { get; }
        int BonusMasteryStars { get; }
        int Population { get; }
        int RequiredCityHallLevel { get; }
        int RequiredMasteryStars { get; }
        int RequiredExpansionId { get; }
        int ContainerRevenueAmount { get; }
        int DisplayOrder { get; }

        string FlavorText { get; }
        string ItemLockedShortText { get; }
        string ItemLockedImagePath { get; }
        string UIImagePrefabName { get; }
        string AudioActionOnTap { get; }

        UnityEngine.Vector3 ColliderOffset { get; }
        UnityEngine.Vector3 ColliderSize { get; }

        /// <summary>
        /// These flags are independent bools with nothing here enforcing exclusivity, so one item
        /// may report several types at once.
        /// </summary>
        bool HasSeen { get; }
        bool IsFeatured { get; }
        bool IsUnlocked { get; }
        bool IsNewInStore { get; }
        bool IsDecoration { get; } 
        bool IsRotatable { get; }
        bool IsDiscoverableLocation { get; }
        bool IsTradeBuilding { get; }
        bool IsCityHall { get; }
        bool IsTrainStation { get; }
        bool IsMarketPlace { get; }
        bool IsBaseGoods { get; }
        bool IsBaseGoodsStorage { get; }
        bool IsMaterialStorage { get; }
        bool IsCraft { get; }
        bool IsPart { get; }
        bool IsRepairOrderSetRepeatableItem { get; }
        bool IsBusiness { get; }
        bool IsRoad { get; }
        bool IsHouse { get; }
        bool IsCivicBuilding { get; }
        bool IsLandmark { get; }
        bool IsContainer { get; }
        bool IsTimedOrderBuilding { get; }
        bool IsBridge { get; }
        bool IsUnbuiltBridge { get; }
        bool IsPOI { get; }
        bool IsOffboardItem { get; }
        bool IsEventBuilding { get; }
        bool IsHouseContainer { get; }
        bool IsBusinessContainer { get; }
        bool IsIndustry { get; }
        bool IsStorage { get; }
        bool IsWatchToEarn { get; }
        bool IsBoardItem { get; }
        bool NeedsRoadConnection { get; }
        bool IsPermit { get; }
        bool IsPremiumItem { get; }
        bool IsUnlockedByWorldEvent { get; }
        bool ShouldShowConfirmOnStore { get; }
        bool IsBaseItem { get; }

        /// <summary>
        /// Compare with ItemLockedReason.NotLocked rather than zero: that member is -1, and 0 names
        /// no reason.
        /// </summary>
        ItemLockedReason ItemLockedReason { get; }

        AppCategoryId AppCategoryId { get; }
        AppCategorySlotDisplayIndex AppCategorySlotDisplayIndex { get; }

        Dictionary<int, int> ItemLimits { get; }
        SourceInfoMessage SourceInfo { get; }
    
        /// <summary>
        /// The three next-cost methods take no arguments, so each cost depends entirely on the
        /// implementer's own state.
        /// </summary>
        int GetNextHouseCost();
        int GetNextCivicBuildingCost();
        int GetNextContainerCost();
        int LimitForLevel(int level);
        /// <summary>
        /// Takes no level, unlike LimitForLevel, so the level it checks comes from the implementer.
        /// </summary>
        bool HasMaxNumberForCityHallLevel();
    }
}
