/*
 * Bundles a buy cell's slot mode, delegate and data source.
 */
namespace Belsavel.Game
{
    public struct TradingBuyCellViewConfig
    {
        public TradingBuyCellView.SlotMode SlotMode;
        public ITradingBuyCellViewDelegate Delegate;
        public ITradingBuyCellViewDataSource DataSource;
    }
}
