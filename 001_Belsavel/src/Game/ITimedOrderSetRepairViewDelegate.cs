/*
 * Receives build and close presses from the repair view.
 */
namespace Belsavel.Game
{
    public interface ITimedOrderSetRepairViewDelegate
    {
        void HandleBuildPressed();
        void HandleClosePressed();
    }
}
