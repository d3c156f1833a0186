/*
 * Data for an upgrading building: item name, image and prefab, maturity and timing values as
 * longs, fertilize cost, cell ID, population, and a call to fertilize it.
 */
namespace Belsavel.Game
{
    public interface IAppUpgradingDelegate
    {
        string BuildingItemName { get; }
        string BuildingItemImageName { get; }
        string BuildingItemPrefabName { get; }
        long Maturity { get; }
        long MatureTime { get; }
        long TimeLeft { get; }
        long TimeElapsed { get; }
        long BuildStartTime { get; }
        int FertilizeCost { get; }
        ulong CellId { get; }
        int Population { get; }
        bool FertilizeBuilding();
    }
}
