/*
 * Supplies the item instantiator and decides whether one wall tile may replace another.
 */
using Belsavel.Items;

public interface IWallDataSource
{
    ItemInstantiator GetItemInstantiator(); 
    bool CanSwitchWallTile(int tileId, int originalTileId);
}
