/*
 * Reads and writes maturityDuration on the order's OrderMaturityComponentMessage data source, with
 * no logic of its own.
 */
using Belsavel.Items;
using Belsavel.OrderEntityComponentSystem;

namespace Belsavel.OrderBoard
{
    public class OrderMaturityComponent : OrderComponent<OrderMaturityComponentMessage>
    {
        public int maturityDuration
        {
            get
            {
                return DataSource.maturityDuration;
            }
            set
            {
                DataSource.maturityDuration = value;
            }
        }
    }
}
