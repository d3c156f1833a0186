/*
 * Pairs a collection data provider with a callback subscriber.
 */
using Belsavel.UI;

namespace Belsavel.Game
{
    public struct TradingBuyCollectionViewConfig
    {
        public ICollectionViewDataProvider dataProvider;
        public ICollectionElementCallbackSubscriber subscriber;
    }
}
