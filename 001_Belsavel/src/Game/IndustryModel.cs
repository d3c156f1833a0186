/*
 * Wraps ItemUpgradeModel for one item on one cell and acts as both data source and delegate for
 * Cell.Upgrade. CanUpgrade needs the upgrade to be unlocked, no parts to be missing and a next
 * level to exist. CellItemWillUpgrade uses up the parts and queues a change event carrying the
 * target item id. CellItemUpgraded then rebuilds the inner model for the item now on the cell.
 */
using Belsavel.CellBoard;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core;
using Belsavel.Items;

namespace Belsavel.Game
{
  public class IndustryModel: ICellBoardItemUpgradeDataSource, ICellBoardItemUpgradeDelegate
  {
    private ulong _cellId;
    private ItemUpgradeModel _upgradeModel;

    public IndustryModel(int itemId, ulong cellId)
    {
      SetupModel(itemId, cellId);
    }
    
    public int UpgradeCost
    {
      get { return _upgradeModel.UpgradedItem.Cost; }
    }
    
    public bool NeedsParts
    {
      get { return _upgradeModel.NeedsParts; }
    }

    public bool HasUpgrade 
    { 
      get { return _upgradeModel.HasUpgrade; } 
    }
    
    public bool IsUpgradeUnlocked
    { 
      get { return _upgradeModel.IsUpgradeUnlocked; } 
    }
    
    private void SetupModel(int itemId, ulong cellId)
    {
      _cellId = cellId;
      _upgradeModel = new ItemUpgradeModel(itemId);
    }
    
    #region ICellBoardItemUpgradeDataSource
    public bool CanUpgrade(Cell cell)
    {
      // The cell argument is not used. The checks run in order and the first failing one returns
      // false.
      if (!_upgradeModel.IsUpgradeUnlocked)
      {
        return false;
      }

      if (_upgradeModel.NeedsParts)
      {
        return false;
      }

      if (!_upgradeModel.HasUpgrade)
      {
        return false;
      }

      return true;
    }
    
    public int UpgradedItemId(Cell cell)
    {
      return _upgradeModel.UpgradedItem.ItemId;
    }
    #endregion

    #region ICellBoardItemUpgradeDelegate
    public void CellItemWillUpgrade(Cell cell)
    {
      _upgradeModel.UseAllParts();

      //will wipe out the crafting item
      UpgradeCellChangeEventMessage upgradeChangeEvent = new UpgradeCellChangeEventMessage(cell.CellId, UpgradedItemId(cell));
      // The change event records the cell id together with the item id the cell is upgrading to.
      ChangeEventController.Instance.AddChangeEvent(upgradeChangeEvent);
    }
    
    public void CellItemUpgraded(Cell cell)
    {
      // Rebuilt from the cell's new item, so later cost and upgrade queries refer to the next
      // level.
      SetupModel(cell.item.ItemId, cell.CellId);
    }
    #endregion
    
    #region upgrading
    public bool UpgradeBuilding()
    {
      // The cell is looked up by the stored id each time, and Cell.Upgrade's result is returned.
      // IndustryCellBehaviour.UpgradeBuilding does not use that result.
      var cell = CellRegistry.Instance.GetCellById(_cellId);
      return cell.Upgrade(this, this);
    }
    #endregion
  }
}
