/*
 * Receives confirm-refresh and dismiss calls from the refresh confirmation view.
 */
namespace Belsavel.Game
{
    public interface ITimedOrderSetRefreshConfirmViewDelegate
    {
        void ConfirmRefresh();
        void Dismiss();
    }
}
