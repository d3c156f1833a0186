/*
 * Hands out the current timed order set delegate and clears it.
 */
namespace Belsavel.Game
{
    public interface ITimedOrderSetViewDelegateGetter
    {
        ITimedOrderSetViewDelegate TimedOrderSetViewDelegate { get; }
        void ClearDelegate();
    }
}
