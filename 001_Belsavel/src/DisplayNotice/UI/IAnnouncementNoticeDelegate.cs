/*
 * Receives the press of an announcement notice's main action.
 */
namespace Belsavel.DisplayNotice.UI
{
    public interface IAnnouncementNoticeDelegate
    {
        void OnMainActionPressed();
    }
}
