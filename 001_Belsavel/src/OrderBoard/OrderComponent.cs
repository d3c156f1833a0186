/*
 * Empty base that ties order components to S8Component over a message type.
 */
using Belsavel.Items;
using Belsavel.OrderEntityComponentSystem;

namespace Belsavel.OrderBoard
{
    public abstract class OrderComponent<T> : S8Component<T> where T: new()
    {
    }
}
