/*
 * Keeps a road-tile count alongside the board. Adding or removing a cell adjusts the count by that
 * cell's item, and RecalculateNumOfRoadTiles rebuilds the count from the board's current cells.
 */
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.Items;

namespace Belsavel.Game
{
public class AppBoard : Board<AppCellMessage, AppBoard>
{
#region PROPERTIES
    private int _numOfRoadTiles;
    public int NumOfRoadTiles
    {
        get{ return _numOfRoadTiles;}
    }
#endregion

#region PUBLIC_METHODS

    /// <summary>
    /// Rebuilds the count from zero. A cell counts only when its registered AppCell is a road and
    /// is connected, and cells with no registry entry are skipped.
    /// </summary>
    public void RecalculateNumOfRoadTiles()
    {
        _numOfRoadTiles = 0;
        for(int i=0; i<GameContextModel<BoardMessage, AppBoard>.Instance.Cells.Count; i++)
        {
            AppCellMessage cell = (AppCellMessage)GameContextModel<BoardMessage, AppBoard>.Instance.Cells[i];
            AppCell appCell = (AppCell)CellRegistry.Instance.GetCellById(cell.BaseCell.cellId);
            
            if(appCell != null)
            {
                if(appCell.IsRoad)
                {
                    if(appCell.IsRoadConnected)
                    {
                        _numOfRoadTiles++;
                    }
                }
            }
        }
    }

    override public void AddCell(AppCellMessage cellMessage)
    {
        base.AddCell(cellMessage);

        IAppItem item = ItemFactory.LoadById<IAppItem>(cellMessage.BaseCell.itemId);
        // Unlike the recalculation, this counts any road item, connected or not.
        if(item.IsRoad)
        {
            _numOfRoadTiles++;
        }
    }

    override public void RemoveCell(ulong cellId)
    {
        // The cell message is read before base.RemoveCell runs, while the cell is still on the
        // board, so its item id is available for the road check.
        AppCellMessage cell = GetCellById(cellId);
        base.RemoveCell(cellId);

        IAppItem item = ItemFactory.LoadById<IAppItem>(cell.BaseCell.itemId);
        if(item.IsRoad)
        {
            _numOfRoadTiles--;
        }
    }
#endregion
}
}
