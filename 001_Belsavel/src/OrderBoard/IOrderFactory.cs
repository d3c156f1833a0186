/*
 * Builds an IOrder from an order message passed as an untyped object.
 */
namespace Belsavel.OrderBoard
{
    public interface IOrderFactory
    {
        IOrder MakeOrder(object orderMessage);
    }
}
