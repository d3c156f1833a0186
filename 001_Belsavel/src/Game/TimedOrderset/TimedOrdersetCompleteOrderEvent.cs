namespace Belsavel.Game.TimedOrderset
{
    /// <summary>
    /// Broadcast when one order of the timed order set is delivered.
    /// </summary>
    public class TimedOrdersetCompleteOrderEvent
    {
    }
}
