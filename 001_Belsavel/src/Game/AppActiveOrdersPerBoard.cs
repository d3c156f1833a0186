using Belsavel.OrderBoard;

namespace Belsavel.Game
{
    /// <summary>
    /// The game's active orders on each board, as AppOrders.
    /// </summary>
    public class AppActiveOrdersPerBoard : ActiveOrdersPerBoard<AppOrder>
    {
    }
}
