/*
 * Reads and writes the data-source flag recording whether the previous order was discarded, with
 * no logic of its own.
 */
using Belsavel.Items;
using Belsavel.OrderEntityComponentSystem;

namespace Belsavel.OrderBoard
{
    public class OrderDiscardComponent : OrderComponent<OrderDiscardComponentMessage>
    {
        public bool PreviousOrderWasDiscarded
        {
            get
            {
                return DataSource.previousOrderWasDiscarded;
            }
            set
            {
                DataSource.previousOrderWasDiscarded = value;
            }
        }
    }
}
