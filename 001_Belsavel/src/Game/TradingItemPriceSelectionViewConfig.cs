/*
 * Pairs the price selection delegate with its data source.
 */
namespace Belsavel.Game
{
    public struct TradingItemPriceSelectionViewConfig
    {
        public ITradingItemPriceSelectionViewDelegate Delegate;
        public ITradingItemPriceSelectionViewDataSource DataSource;
    }
}
