/*
 * Presents reward cells, handles close and landmarks navigation, and reports tickets earned.
 */
namespace Belsavel.Game
{
    public interface ITimedOrderSetRewardViewDelegate
    {
        void PresentRewardCells();
        void OnClosePressed();
        void GoToLandmarks();
        int TicketsEarned();
    }
}
