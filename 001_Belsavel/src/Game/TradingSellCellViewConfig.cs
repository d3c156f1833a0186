/*
 * Bundles a sell cell's slot mode, delegate and data source.
 */
namespace Belsavel.Game
{
    public struct TradingSellCellViewConfig
    {
        public TradingSellCellView.SlotMode SlotMode;
        public ITradingSellCellViewDelegate Delegate;
        public ITradingSellCellViewDataSource DataSource;
    }
}
