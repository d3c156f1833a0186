/*
 * Static holder for the active IRewardFactory. GetFactory uses the factory set through SetFactory
 * and otherwise falls back to a single lazily created default RewardFactory, which it then stores
 * as the active one.
 */
using Belsavel.Items;
using Belsavel.CellBoard;
using Belsavel.Crafting;
using Belsavel.Core;
using Belsavel.Currency;

namespace Belsavel.Rewards
{
    public static class RewardFactoryManager
    {
        static IRewardFactory _factoryInstance;
        static IRewardFactory _defaultFactory;

        public static IRewardFactory GetFactory()
        {
            // The null check also covers a null passed to SetFactory, so the default is used again
            // after that.
            if (_factoryInstance == null)
            {
                _factoryInstance = RewardFactoryManager.GetDefaultFactory();
            }
            return _factoryInstance;
        }

        public static IRewardFactory GetDefaultFactory()
        {
            if (_defaultFactory == null)
            {
                // Created on first use and reused afterwards, so the default is the same instance
                // every time.
                _defaultFactory = new RewardFactory();
            }
            return _defaultFactory;
        }

        public static void SetFactory(IRewardFactory factory)
        {
            _factoryInstance = factory;
        }
    }
}
