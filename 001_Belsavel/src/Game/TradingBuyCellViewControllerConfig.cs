/*
 * Bundles the trading post sale item with the controller delegate.
 */
using Belsavel.Game.Trade;

namespace Belsavel.Game
{
    public struct TradingBuyCellViewControllerConfig
    {
        public ITradingPostSaleItem TradingPostSaleItem;
        public ITradingBuyCellViewControllerDelegate Delegate;
    }
}
