/*
 * Supplies the item instantiator and decides whether one ground tile may replace another.
 */
using Belsavel.Items;

public interface IGroundDataSource
{
    ItemInstantiator GetItemInstantiator(); 
    bool CanSwitchGroundTile(int tileId, int originalTileId);
}
