/*
 * Pairs a collection data provider with a callback subscriber.
 */
using Belsavel.UI;

namespace Belsavel.Game
{
    public struct TradingItemSelectionCollectionViewConfig
    {
        public ICollectionViewDataProvider DataProvider;
        public ICollectionElementCallbackSubscriber Subscriber;
    }
}
