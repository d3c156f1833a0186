/*
 * Supplies price, quantity, promotion flag, image name, upgrade price, and buyer name and image
 * for a sell cell.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public interface ITradingSellCellViewDataSource
    {
        int ItemPrice { get; }
        int ItemQuantity{ get; }
        bool IsPromoted { get; }
        string ImageName { get; }
        int UpgradePrice { get;  }
        string BuyerName { get; }
        string BuyerImage { get; }
    }
}
