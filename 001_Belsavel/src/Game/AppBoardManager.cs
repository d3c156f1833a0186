/*
 * Adapts the generic board manager to this game's item kinds. On awake it passes the BoardGrid to
 * the optional road and container highlight components. When cells are wrapped, it picks a prefab
 * by item kind. A cell may be added only if the item is in storage or can be bought with permits.
 * After a purchase it logs the cash spent, spends permits and bumps user stats. After a cell is
 * added, it fills in business and container fields on the cell's AppCellMessage.
 */
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Items;
using System.Collections.Generic;
using Belsavel.Game.Items;

namespace Belsavel.Game
{
    public class AppBoardManager : BoardManager
    {
        [SerializeField]
        private GameObject _roadPrefab;
        [SerializeField]
        private GameObject _movablePrefab;
        [SerializeField]
        private GameObject _nonMovablePrefab;
        [SerializeField]
        private GameObject _bridgePrefab;

        protected override void HandleAwake()
        {
            base.HandleAwake();
            BoardGrid boardGrid = this.Grid as BoardGrid;
            // If Grid is not a BoardGrid, neither highlight helper is given a grid.
            if (boardGrid == null)
            {
                return;
            }
            // Both highlight components are optional on this object, and any that is missing is
            // skipped.
            HighlightGridOnRoadEdit component = base.GetComponent<HighlightGridOnRoadEdit>();
            if (component != null)
            {
                component.SetGrid(boardGrid);
            }
            HighlightGridOnContainerEdit component2 = base.GetComponent<HighlightGridOnContainerEdit>();
            if (component2 != null)
            {
                component2.SetGrid(boardGrid);
            }
        }

        /// <summary>
        /// Checks run in a fixed order. An invalid item falls back to the movable prefab. Bridge is
        /// tested before road, so an item flagged as both gets the bridge prefab. Non-movable comes
        /// next, and anything left is movable.
        /// </summary>
        protected override GameObject CellWrapperPrefab(ICellMessage cellMessage)
        {
            IAppItem appItem = ItemFactory.LoadById<IAppItem>(cellMessage.BaseCell.itemId);
            if (!appItem.IsValid())
            {
                return this._movablePrefab;
            }
            if (appItem.IsBridge)
            {
                return this._bridgePrefab;
            }
            if (appItem.IsRoad)
            {
                return this._roadPrefab;
            }
            if (appItem.CellBoardItem.IsNonMovable)
            {
                return this._nonMovablePrefab;
            }
            return this._movablePrefab;
        }

        public override bool CanAddCell(Cell cell)
        {
            // The storage check short-circuits, so the permit check runs only when storage lacks
            // the item. Either way, the base board rules must also pass.
            return (BoardStorageManager.Instance.HasItem(cell.ItemId) || PermitManager.Instance.CanBuyItem(cell.ItemId, true)) && base.CanAddCell(cell);
        }

        protected override void PurchaseCell(ICellBoardItem cellItem)
        {
            base.PurchaseCell(cellItem);
            
            // Only cash-priced items with a positive cost are logged to the coin flow, with the
            // cost passed as the last argument.
            if (cellItem.LegacyCurrencyType == Currency.CurrencyType.TYPE_CASH && cellItem.LegacyCurrencyCost > 0)
            {
                int cost = cellItem.LegacyCurrencyCost;
                CoinFlowTrackUtils.LogCoinflow(false, "MarketPurchase", new List<int> { cellItem.ItemId }, null, string.Empty, 0, cost);
            }
            // Permits are spent on every purchase, whatever the currency.
            PermitManager.Instance.SpendPermitsToPurchaseItem(cellItem.ItemId);
            IAppItem appItem = ItemFactory.LoadById<IAppItem>(cellItem.ItemId);
            if (appItem != null)
            {
                // House, civic and landmark counts grow only for items not priced in TYPE_MAIN.
                // Container and mastery-star totals below are counted for any currency.
                if (appItem.CellBoardItem.LegacyCurrencyType != Currency.CurrencyType.TYPE_MAIN)
                {
                    if (appItem.IsHouse)
                    {
                        AppUserStats.Instance.IncreaseAccumulativeHouseQuantity(1);
                    }
                    else if (appItem.IsCivicBuilding)
                    {
                        AppUserStats.Instance.IncreaseCivicBuildingQuantity(appItem.ItemId, 1);
                    }
                    else if (appItem.IsLandmark)
                    {
                        AppUserStats.Instance.IncreaseLandmarkQuantity(appItem.ItemId, 1);
                    }
                }
                if (appItem.IsContainer)
                {
                    AppUserStats.Instance.IncreaseContainerQuantity(appItem.ItemId, 1);
                }
                if (appItem.BonusMasteryStars > 0)
                {
                    AppUserStats.Instance.IncreaseMasteryStarHistoricalTotal(appItem.BonusMasteryStars);
                }
            }
        }

        public override bool AddCell(Cell cell)
        {
            // When the base add fails, it returns false before any message field is touched.
            if (!base.AddCell(cell))
            {
                return false;
            }
            AppCellMessage appCellMessage = cell.CellInfo as AppCellMessage;
            // A business cell whose item is not a base item starts with completedOrders at the
            // maximum from the mastery-star schedule.
            if (appCellMessage.IsBusiness() && !ItemUpgradeManager.Instance.IsBaseItem(appCellMessage.BaseCell.itemId))
            {
                appCellMessage.completedOrders = MasteryStarUtils.GetMaxNumberOfOrdersFromMasteryStarsSchedule();
            }
            IAppItem appItem = ItemFactory.LoadById<IAppItem>(appCellMessage.BaseCell.itemId);
            if (appItem.IsContainer)
            {
                appCellMessage.unlockedSlotCount = appItem.InitialUnlockedContainerSlots;
                // The pricing key is the user's count of this container minus one. With 3 owned
                // the key is 2, and with 0 owned it would be -1.
                appCellMessage.keyForSlotPricingSchedule = AppUserStats.Instance.ContainerQuantity(appItem.ItemId) - 1;
            }
            return true;
        }

        /// <summary>
        /// Cells on this board are not clamped on the model.
        /// </summary>
        public override bool ShouldCellsClampOnModel
        {
            get
            {
                return false;
            }
        }
    }
}
