/*
 * Base for order systems; it exposes the manager as IOrderManager, or as null if the manager is
 * another type.
 */
using Belsavel.OrderEntityComponentSystem;

namespace Belsavel.OrderBoard
{
    public class OrderManagerSystem : S8System
    {
        protected IOrderManager _orderManager
        {
            get { return _manager as IOrderManager; }
        }
    }
}
