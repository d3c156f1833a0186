/*
 * Routes every MakeOrder call through one static IOrderFactory. It starts as a NullOrderFactory,
 * which returns null for any message, and SetOrderFactory swaps it, returning false when given
 * null.
 */
using Belsavel.OrderEntityComponentSystem;

namespace Belsavel.OrderBoard
{
    public class OrderFactory
    {
        private static IOrderFactory _instance = new NullOrderFactory();

        public static bool SetOrderFactory(IOrderFactory factory)
        {
            _instance = factory;
            return _instance != null;
        }

        public static IOrder MakeOrder(object orderMessage)
        {
            return _instance.MakeOrder(orderMessage);
        }
    }

    public class NullOrderFactory : IOrderFactory
    {
        public IOrder MakeOrder(object orderMessage)
        {
            return null;
        }
    }
}
