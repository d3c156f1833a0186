/*
 * Bundles the selection and price delegates, the price data source, storage capacity and current
 * storage usage.
 */
namespace Belsavel.Game
{
    public struct TradingItemSelectionViewConfig
    {
        public ITradingItemSelectionViewDelegate Delegate;
        public ITradingItemPriceSelectionViewDelegate ItemPriceDelegate;
        public ITradingItemPriceSelectionViewDataSource ItemPriceDataSource;
        public int StorageCapactiy;
        public int CurrentStorageUsage;
    }
}
