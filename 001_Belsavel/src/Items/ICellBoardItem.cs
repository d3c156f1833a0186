/*
 * Describes an item that can sit on the cell board. It builds on level-range and item-id info with
 * footprint, prefab and behaviour names, build and income timing, prices in several currencies,
 * storage, limited-time data, status flags, and part, entity and reward messages. Two small
 * interfaces support upgrades. A data source answers, for a given Cell, whether it can upgrade and
 * to which item id. A delegate is told just before and just after the upgrade.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Currency;

namespace Belsavel.Items
{
    public interface ICellBoardItem : ILevelRangeInfo, IItemIdInfo
    {
        string NamePlural { get; }

        int Category { get; }
        int SubCategory { get; }
        int Width { get; }
        int Height { get; }
        /// <summary>
        /// Size is exposed next to separate Width and Height, so callers can take the footprint
        /// either as a vector or as two ints.
        /// </summary>
        IntVector2 Size { get; }
        int TileCount { get; }
        string PrefabName { get; }
        string[] Behaviours { get; }

        int Maturity { get; }
        int Income { get; }

        string Thumbnail { get; }
        string InteractiveThumbnail { get; }

        int SellingPrice { get; }
        int Cost { get; }
        int CashCost { get; }
        int FavorCost { get; }
        int PresaleCost { get; }
        int LegacyCurrencyCost { get; }
        CurrencyType LegacyCurrencyType { get; }
        ICurrencyCost CurrencyCost { get; }

        int RequirementItemId { get; }

        int Group { get; }
        int Subgroup { get; }

        int BuildMaturity { get; }
        int BuildFertilizeCost { get; }

        int MaxAllowed { get; }

        int StorageType { get; }
        int StorageCapacity { get; }
        bool IsStorage { get; }

        long LimitedEndTime { get; }
        bool IsLimitedTimeItem { get; }

        bool IsUnlocked { get; }
        bool NeedsEarlyUnlock { get; }
        bool IsOnSale { get; }

        bool IsOnBoardItem { get; }
        bool IsLootCash { get; }
        bool IsLootExp { get; }
        bool IsLootFavor { get; }
        bool IsCashItem { get; }
        bool IsExpired { get; }
        bool IsEarlyUnlocked { get; }
        bool IsLoot { get; }
        bool IsStorable { get; }
        bool IsNonSellable { get; }
        bool IsNonMovable { get; }

        ItemPartMessage[] Parts { get; }
        EntityMessage[] Entities { get; }
        RewardItemMessage RewardItem { get; }

        bool HasEntity(int entityId);
        /// <summary>
        /// Purchase returns nothing, so CanPurchase is the only way for a caller to learn
        /// beforehand whether a purchase may go ahead.
        /// </summary>
        bool CanPurchase();
        void Purchase();
    }

    public interface ICellBoardItemUpgradeDataSource
    {
        bool CanUpgrade(Cell cell);
        int UpgradedItemId(Cell cell);
    }

    public interface ICellBoardItemUpgradeDelegate
    {
        /// <summary>
        /// The two calls form a before/after pair around one upgrade of the same Cell.
        /// </summary>
        void CellItemWillUpgrade(Cell cell);
        void CellItemUpgraded(Cell cell);
    }
}
