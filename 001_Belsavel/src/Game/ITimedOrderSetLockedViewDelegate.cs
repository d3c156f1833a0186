/*
 * Receives a single parameterless dismiss call from the locked view.
 */
namespace Belsavel.Game
{
    public interface ITimedOrderSetLockedViewDelegate
    {
        void Dismiss();
    }
}
