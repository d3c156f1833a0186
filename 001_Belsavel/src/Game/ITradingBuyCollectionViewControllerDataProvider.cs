/*
 * Returns the trading post sale item found at a given index.
 */
using Belsavel.Game.Trade;

namespace Belsavel.Game
{
    public interface ITradingBuyCollectionViewControllerDataProvider
    {
        ITradingPostSaleItem GetTradingPostSaleItem(int index);
    }
}
