using Belsavel.OrderBoard;

namespace Belsavel.Game
{
    /// <summary>
    /// The game's waiting orders, as AppOrders.
    /// </summary>
    public class AppBufferedOrders : BufferedOrders<AppOrder>
    {
    }
}
