/*
 * Content of an announcement notice: body text and a background image URL.
 */
namespace Belsavel.DisplayNotice.UI
{
    public interface IAnnouncementNoticeDataSource
    {
        string Text { get; }
        string BackgroundImageUrl { get; }
    }
}
