/*
 * Holds one field, the maturity duration of an order, as an int.
 */
using Belsavel.OrderEntityComponentSystem;

namespace Belsavel.OrderBoard
{
    public class OrderMaturityComponentMessage
    {
        public int maturityDuration;
    }
}
