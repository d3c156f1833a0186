namespace Belsavel.Game.TimedOrderset
{
    /// <summary>
    /// Broadcast when the whole timed order set is delivered and its reward given.
    /// </summary>
    public class TimedOrdersetCompleteOrdersetEvent
    {
    }
}
