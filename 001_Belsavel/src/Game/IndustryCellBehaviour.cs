/*
 * Component on an industry cell. It keeps an IndustryModel for upgrades and an
 * AppCellBuildingModel for build timing, both created from the cell's current item and id. Both
 * models are rebuilt whenever the cell item refreshes. Departments read build timing, fertilize
 * cost and tap-to-finish through its properties. Start routes the cell's selection to the first
 * department found among its children. IsDepartmentInBuildingState decides which departments are
 * new in the current building level.
 */
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Crafting;
using Belsavel.InputHandling;
using Belsavel.Items;
using Belsavel.Core;

namespace Belsavel.Game
{
  public class IndustryCellBehaviour : MonoBehaviour
  {
    private IndustryModel _model;
    private AppCellBuildingModel _cellBuildingModel;
    
    public int ItemId
    {
      get { return _cell.item.ItemId; }
    }

    private AppCell _cell;
    
    void Awake()
    {
      // ItemId reads _cell, so _cell has to be assigned before the models are created below.
      _cell = gameObject.GetRequiredComponent<AppCell>();
      _cell.CellItemRefreshed += OnCellItemRefreshed;
      _model = new IndustryModel(ItemId, _cell.CellId);
      _cellBuildingModel = new AppCellBuildingModel(_cell.CellId);
    }

    void Start()
    {
      // The true argument includes inactive children. If no department exists, the selection
      // listener is left unchanged.
      var departments = GetComponentsInChildren<DepartmentEntityBehaviour>(true);
      if (departments.Length > 0)
      {
        var selectableObject = this.GetRequiredComponent<SelectableObject>();
        selectableObject.listener = departments[0].gameObject;
      }
    }

    private void OnCellItemRefreshed(Cell sender)
    {
      // Rebuilt so that both models match the cell's new item, for example after an upgrade or a
      // finished build.
      _model = new IndustryModel(ItemId, _cell.CellId);
      _cellBuildingModel = new AppCellBuildingModel(_cell.CellId);
    }
    
    public bool IsUpgradeUnlocked
    {
      get { return _model.IsUpgradeUnlocked; }
    }
    
    public bool HasUpgrade
    {
      get { return _model.HasUpgrade; }
    }
    
    public int UpgradedItemId
    {
      get { return _model.UpgradedItemId(_cell); }
    }
    
    public int UpgradeCost
    {
      get { return _model.UpgradeCost; }
    }

    private ICellBoardItem Item
    {
      get { return _cell.item.ItemInfo; }
    }
    
    #region IDepartmentDataSource
    
    public string BuildingItemName
    {
      get
      {
        return _cellBuildingModel.BuildingItemName;
      }
    }
    
    public string BuildingItemImageName
    {
      get
      { 
        return _cellBuildingModel.BuildingItemImageName;
      }
    }
    
    public string BuildingItemPrefabName
    {
      get
      {
        return _cellBuildingModel.BuildingItemPrefabName;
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
    
    public long TimeLeft
    {
      get
      {
        return _cellBuildingModel.TimeLeft;
      }
    }
    
    public long TimeElapsed
    {
      get
      {
        return _cellBuildingModel.TimeElapsed;
      }
    }

    public long BuildStartTime
    {
      get
      {
        return _cellBuildingModel.BuildStartTime;
      }
    }
    
    public int FertilizeCost
    {
      get
      {
        return _cellBuildingModel.FertilizeCost;
      }
    }
    
    public bool FertilizeBuilding()
    {
      if (!_cellBuildingModel.FertilizeBuilding())
      {
        return false;
      }

      return true;
    }
    #endregion

    #region building state

    public bool IsInBuildState
    {
      get { return _cell.IsInBuildState; }
    }
    
    /// <summary>
    /// returns whether the specified department should be in the building state
    /// </summary>
    public bool IsDepartmentInBuildingState(int entityId)
    {
      // A department is treated as building only while the cell is in build state and its entity
      // id is not in the previous level item's entity list. If the previous level has entities
      // {10, 11} and entity 12 is added, only 12 is building. Without a valid previous level item,
      // no department is.
      if (!IsInBuildState)
      {
        return false;
      }
      
      var previousLevelItem = ItemUpgradeManager.Instance.PreviousLevelItem(ItemId);
      if (!previousLevelItem.IsValid())
      {
        return false;
      }
      
      foreach (var entityMessage in previousLevelItem.Entities)
      {
        if (entityMessage.entityId == entityId)
        {
          return false;
        }
      }

      return true;
    }
    #endregion
    
    #region upgrading
    public void UpgradeBuilding()
    {
      _model.UpgradeBuilding();
    }
    #endregion

    #region CTA API

    #region DepartmentEntityData
    public bool NeedsTap
    {
      get
      {
        return _cellBuildingModel.NeedsTap;
      }
    }
    
    public void FinishBuilding()
    {
      _cellBuildingModel.TapToFinishBuilding();
      // The refresh raises CellItemRefreshed, which rebuilds the models here and reruns Setup in
      // each department.
      _cell.RefreshCellItem(true);
    }
    #endregion
    #endregion
  }
}
