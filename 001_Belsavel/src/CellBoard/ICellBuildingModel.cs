/*
 * Read model for a cell's building: its item and message, display names, timing values, and a
 * fertilize cost with the amount of currency missing. FertilizeBuilding attempts the action and
 * returns a bool.
 */
using Belsavel.Items;

namespace Belsavel.CellBoard
{
    public interface ICellBuildingModel
    {
        ICellMessage CellMessage { get; }

        ICellBoardItem CellBoardItem { get; }

        string BuildingItemName { get; }

        string BuildingItemImageName { get; }

        long MatureTime { get; }

        long BuildStartTime { get; }

        long TimeLeft { get; }

        long Maturity { get; }

        long TimeElapsed { get; }

        int FertilizeCost { get; }

        bool IsBuilding { get; }

        int FertilizeCurrencyMissing { get; }

        bool FertilizeBuilding();
    }
}
