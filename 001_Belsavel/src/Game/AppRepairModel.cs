/*
 * Treats repairing a damaged building as applying its item upgrade. It combines an
 * ItemUpgradeModel for the item id with an AppCellBuildingModel for the cell id and forwards most
 * queries to one or the other. RepairItem asks the registered AppCell to upgrade, passing this
 * object as both data source and delegate. CellItemWillUpgrade then consumes the parts and queues
 * an upgrade change event, and CellItemUpgraded rebuilds both models for the new item and raises
 * OnItemRepaired. The item counts as repaired once it has no further upgrade.
 */
using System;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.CellBoard;
using Belsavel.Items;
using Belsavel.Game.Items;

namespace Belsavel.Game
{
    public class AppRepairModel: ICellBoardItemUpgradeDataSource, ICellBoardItemUpgradeDelegate
    {

        ulong
            _cellId;

        int
            _itemId;

        ItemUpgradeModel
            _upgradeModel;

        AppCellBuildingModel
            _cellBuildingModel;

        /// <summary>
        /// Starts with an empty handler, so it can be invoked without a null check even when nobody
        /// has subscribed.
        /// </summary>
        private Action OnItemRepairedDelegate = ()=>{};
        public event Action OnItemRepaired
        {
            add { OnItemRepairedDelegate += value; }
            remove { OnItemRepairedDelegate -= value; }
        }

        public AppRepairModel(ulong cellId, int itemId)
        {
            SetupModel(cellId, itemId);
        }

        /// <summary>
        /// Also called after an upgrade, because the cell then holds a new item id and both models
        /// must be rebuilt for it.
        /// </summary>
        void SetupModel(ulong cellId, int itemId)
        {
            _cellId = cellId;
            _itemId = itemId;
            _upgradeModel = new ItemUpgradeModel(itemId);
            _cellBuildingModel = new AppCellBuildingModel(cellId);
        }

        public ICellBoardItem UpgradedItem
        {
            get
            {
                return _upgradeModel.UpgradedItem;
            }
        }

        public bool HasUpgrade
        {
            get
            {
                return _upgradeModel.HasUpgrade;
            }
        }

        /// <summary>
        /// Requires both the upgrade model's unlock and the cell's required expansion.
        /// </summary>
        public bool IsUpgradeUnlocked
        {
            get
            {
                return _upgradeModel.IsUpgradeUnlocked && HasRequiredExpansion;
            }
        }

        public bool NeedsParts
        {
            get
            {
                return _upgradeModel.NeedsParts;
            }
        }

        public int BuyAllCost
        {
            get
            {
                return _upgradeModel.BuyAllCost;
            }
        }

        public ConstructablePartList PartsForUpgrade
        {
            get
            {
                return _upgradeModel.PartsForUpgrade;
            }
        }

        public int BuyAllPartsCurrencyMissing
        {
            get
            {
                return _upgradeModel.BuyAllPartsCurrencyMissing;
            }
        }

        bool BuyAllParts()
        {
            return _upgradeModel.BuyAllParts();
        }

        bool UseAllParts()
        {
            return _upgradeModel.UseAllParts();
        }

        public AppCellMessage AppCellMessage
        {
            get
            {
                return _cellBuildingModel.AppCellMessage;
            }
        }

        public ICellMessage CellMessage
        {
            get
            {
                return _cellBuildingModel.CellMessage;
            }
        }

        public ICellBoardItem CellBoardItem
        {
            get
            {
                return _cellBuildingModel.CellBoardItem;
            }
        }

        public bool NeedsTap
        {
            get
            {
                return _cellBuildingModel.NeedsTap;
            }
        }

        public int FertilizeCost
        {
            get
            {
                return _cellBuildingModel.FertilizeCost;
            }
        }

        public bool CanFinalizeBuilding
        {
            get
            {
                return _cellBuildingModel.CanFinalizeBuilding;
            }
        }

        public string BuildingItemPrefabName
        {
            get
            {
                return _cellBuildingModel.BuildingItemPrefabName;
            }
        }

        public string BuildingItemImageName
        {
            get
            {
                return _cellBuildingModel.BuildingItemImageName;
            }
        }

        public string BuildingItemName
        {
            get
            {
                return _cellBuildingModel.BuildingItemName;
            }
        }

        public long Maturity
        {
            get
            {
                return _cellBuildingModel.Maturity;
            }
        }

        public long MatureTime
        {
            get
            {
                return _cellBuildingModel.MatureTime;
            }
        }

        public long TimeElapsed
        {
            get
            {
                return _cellBuildingModel.TimeElapsed;
            }
        }

        public long TimeLeft
        {
            get
            {
                return _cellBuildingModel.TimeLeft;
            }
        }

        public bool IsBuilding
        {
            get
            {
                return _cellBuildingModel.IsBuilding;
            }
        }

        public int FertilizeCurrencyMissing
        {
            get
            {
                return _cellBuildingModel.FertilizeCurrencyMissing;
            }
        }

        public void TapToFinishBuilding()
        {
            _cellBuildingModel.TapToFinishBuilding();
        }

        public bool FertilizeBuilding()
        {
            return _cellBuildingModel.FertilizeBuilding();
        }

        #region ICellBoardItemUpgradeDataSource

        /// <summary>
        /// Returns true only when the upgrade is unlocked, no parts are missing, an upgrade exists
        /// and the cell has its required expansion; it fails on the first of these that does not
        /// hold.
        /// </summary>
        public bool CanUpgrade(Cell cell)
        {
            if (!IsUpgradeUnlocked)
            {
                return false;
            }

            if (NeedsParts)
            {
                return false;
            }

            if (!HasUpgrade)
            {
                return false;
            }

            if (!HasRequiredExpansion)
            {
                return false;
            }

            return true;
        }

        public int UpgradedItemId(Cell cell)
        {
            return UpgradedItem.ItemId;
        }
        #endregion

        #region ICellBoardItemUpgradeDelegate

        /// <summary>
        /// Called by the cell before it swaps the item: it consumes the upgrade parts, then records
        /// the upgrade as a change event with the target item id.
        /// </summary>
        public void CellItemWillUpgrade(Cell cell)
        {
            UseAllParts();
            var changeEvent = new UpgradeCellChangeEventMessage (cell.CellId, UpgradedItemId(cell));
            ChangeEventController.Instance.AddChangeEvent(changeEvent);
        }

        /// <summary>
        /// Rebuilds the models from the cell's new item before notifying listeners, so handlers
        /// already see the post-repair state.
        /// </summary>
        public void CellItemUpgraded(Cell cell)
        {
            SetupModel(cell.CellId, cell.ItemId);
            OnItemRepairedDelegate();
        }
        #endregion

        /// <summary>
        /// The build maturity of the upgraded item, or 0 when there is no upgrade, meaning the item
        /// is already repaired.
        /// </summary>
        public long TimeToRepair
        {
            get
            {
                if (HasUpgrade)
                {
                    return UpgradedItem.BuildMaturity;
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns the quantity of the first currency part in the upgrade's part list, or 0 if the
        /// list has no currency part.
        /// </summary>
        public int CurrencyNeededToRepair
        {
            get
            {
                ConstructablePartList parts = PartsForUpgrade;
                for (int i = 0; i < parts.Count; i++)
                {
                    ConstructablePart part = parts[i];
                    if (part.IsCurrency)
                    {
                        return part.QuantityNeeded;
                    }
                }
                return 0;
            }
        }

        public bool IsRepaired
        {
            get
            {
                return (!HasUpgrade);
            }
        }

        /// <summary>
        /// Looks the cell up in the registry on every access and reads the flag from it as an
        /// AppCell.
        /// </summary>
        public bool HasRequiredExpansion
        {
            get
            {
                AppCell cell = CellRegistry.Instance.GetCellById(_cellId) as AppCell;
                return cell.HasRequiredExpansion;
            }
        }

        /// <summary>
        /// While unrepaired, this reports the city hall level required by the upgraded item; once
        /// repaired, it reports the level of the item id the model was set up with.
        /// </summary>
        public int UnlockLevel
        {
            get
            {
                int itemId = _itemId;
                if (!IsRepaired)
                {
                    itemId = UpgradedItem.ItemId;
                }
                var item = ItemFactory.LoadById<IAppItem>(itemId);
                return item.RequiredCityHallLevel;
            }
        }

        /// <summary>
        /// Returns the result of the cell's Upgrade call; this object serves as both the upgrade
        /// data source and the upgrade delegate.
        /// </summary>
        public bool RepairItem()
        {
            AppCell cell = CellRegistry.Instance.GetCellById(_cellId) as AppCell;
            return cell.Upgrade(this, this);
        }
    }
}
