/*
 * Pairs a collection view data provider with a callback subscriber.
 */
using Belsavel.UI;

namespace Belsavel.Game
{
    public struct TimedOrderSetItemCollectionViewConfig
    {
        public ICollectionViewDataProvider DataProvider;
        public ICollectionElementCallbackSubscriber CallbackSubscriber;
    }
}
