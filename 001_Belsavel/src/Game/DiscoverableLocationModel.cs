/*
 * Wraps an ItemUpgradeModel built from a cell's item id and answers upgrade questions for a
 * discoverable location: whether a next level exists, which parts it needs and what buying them
 * costs. UpgradeBuilding calls AppCell.Upgrade on the cell found by the stored id, and this model
 * acts as both data source and delegate for that call. Before the upgrade it consumes the parts
 * and queues a change event. After the upgrade it rebuilds the wrapped model from the cell's new
 * item, so later queries describe the next step.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.Items;

namespace Belsavel.Game
{
    public class DiscoverableLocationModel : ICellBoardItemUpgradeDataSource, ICellBoardItemUpgradeDelegate
    {
	    private ulong _cellId;
        private ItemUpgradeModel _upgradeModel;

	    public DiscoverableLocationModel(int itemId, ulong cellId)
	    {
            SetupModel(itemId, cellId);
	    }

        public ConstructablePartList PartsList
        {
            get
            {
                return _upgradeModel.PartsForUpgrade;
            }
        }

	    public bool HasUpgrade
	    {
		    get
		    {
                return _upgradeModel.HasUpgrade;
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
        
        public bool BuyMissingParts()
        {
            return _upgradeModel.BuyAllParts();
        }

	    private void SetupModel(int itemId, ulong cellId)
	    {
			_cellId = cellId;
            _upgradeModel = new ItemUpgradeModel(itemId);
	    }

	    #region ICellBoardItemUpgradeDataSource implementation
        /// <summary>
        /// Refuses when there is no next level, when parts are missing, or when the cell's
        /// expansion is locked. It expects an AppCell, because the result of the as cast is used
        /// without a null check.
        /// </summary>
        public bool CanUpgrade(Belsavel.CellBoard.Cell cell)
		{
			if(!HasUpgrade)
			{
				return false;
			}
			
            if (_upgradeModel.NeedsParts)
            {
                return false;
            }
            var appCell = cell as AppCell;
            if (!appCell.HasRequiredExpansion)
            {
                return false;
            }
			return true;
		}

        /// <summary>
        /// Ignores the cell argument and returns the id of the wrapped model's upgraded item.
        /// </summary>
        public int UpgradedItemId(Belsavel.CellBoard.Cell cell)
		{
            return _upgradeModel.UpgradedItem.ItemId;
		}
	    #endregion

	    #region ICellBoardItemUpgradeDelegate implementation
	    public void CellItemWillUpgrade(Belsavel.CellBoard.Cell cell)
	    {
	       //consume parts
            _upgradeModel.UseAllParts();
            // The upgraded id is read while the model still describes the item before the upgrade,
            // so the event names the item being upgraded to.
            var changeEvent = new Core.ChangeEvents.UpgradeCellChangeEventMessage(cell.CellId, this.UpgradedItemId(cell));
            Singleton<Core.ChangeEvents.ChangeEventController>.Instance.AddChangeEvent(changeEvent);
	    }
	    
	    public void CellItemUpgraded(Belsavel.CellBoard.Cell cell)
	    {
			// Rebuilding from the cell's new item moves HasUpgrade, PartsList and the costs on to
			// the following level.
			SetupModel(cell.item.ItemId, cell.CellId);
	    }
	    #endregion

	    public bool UpgradeBuilding()
	    {
	        // Looks up the cell by the id given at construction and passes this model as both data
	        // source and delegate.
	        var appCell = CellRegistry.Instance.GetCellById(_cellId) as AppCell;
            return appCell.Upgrade(this, this);
	    }
    }
}
