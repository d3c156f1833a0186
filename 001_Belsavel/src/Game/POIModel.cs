/*
 * Wraps an ItemUpgradeModel for a point-of-interest cell and serves as both data source and
 * delegate when UpgradeBuilding calls AppCell.Upgrade. Queries about upgrade availability, parts
 * and buy-all cost forward to the wrapped model. Before an upgrade it consumes all parts, queues
 * an upgrade change event and logs a core-loop tracking entry. Afterwards it rebuilds the wrapped
 * model from the cell's new item, so later queries describe the following level.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.Items;

namespace Belsavel.Game
{
    public class POIModel : ICellBoardItemUpgradeDataSource, ICellBoardItemUpgradeDelegate
    {
	    private ulong _cellId;
        private ItemUpgradeModel _upgradeModel;

	    public POIModel(int itemId, ulong cellId)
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
        /// Needs an existing next level and no missing parts. Unlike DiscoverableLocationModel it
        /// never reads the cell, so the expansion state does not block an upgrade here.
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

			return true;
		}

        public int UpgradedItemId(Belsavel.CellBoard.Cell cell)
		{
            // The cell argument is ignored; the id comes from the wrapped model's upgraded item.
            return _upgradeModel.UpgradedItem.ItemId;
		}
	    #endregion

	    #region ICellBoardItemUpgradeDelegate implementation
	    public void CellItemWillUpgrade(Belsavel.CellBoard.Cell cell)
	    {
	       //consume parts
            _upgradeModel.UseAllParts();
            // The upgraded id is read while the model still describes the item before the upgrade,
            // so the event names the target item.
            var changeEvent = new Core.ChangeEvents.UpgradeCellChangeEventMessage(cell.CellId, this.UpgradedItemId(cell));
            Singleton<Core.ChangeEvents.ChangeEventController>.Instance.AddChangeEvent(changeEvent);
			
			//tracking
            CoreLoopTrackUtils.LogCore("GameActions", "View", "POI", "Unlock POI", cell.ItemId.ToString(), string.Empty, string.Empty);
	    }
	    
	    public void CellItemUpgraded(Belsavel.CellBoard.Cell cell)
	    {
			// Rebuilds the wrapped model from the cell's new item, so HasUpgrade and PartsList
			// move on to the next level.
			SetupModel(cell.item.ItemId, cell.CellId);
	    }
	    #endregion

	    public bool UpgradeBuilding()
	    {
	        // Looks up the cell by the id stored at construction; the result of the as cast is
	        // used without a null check, so the id must belong to an AppCell.
	        var appCell = CellRegistry.Instance.GetCellById(_cellId) as AppCell;
            return appCell.Upgrade(this, this);
	    }
    }
}
