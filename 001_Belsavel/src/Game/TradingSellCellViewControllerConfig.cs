/*
 * Bundles slot mode, the sale item and an upgrade price.
 */
using Belsavel.Game.Trade;

namespace Belsavel.Game
{
    public struct TradingSellCellViewControllerConfig
    {
        public TradingSellCellView.SlotMode SlotMode;
        public ISaleItem SaleItem;
        public int UpgradePrice;
    }
}
