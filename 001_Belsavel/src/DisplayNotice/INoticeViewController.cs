using Belsavel.UI;

namespace Belsavel.DisplayNotice
{
    /// <summary>
    /// Interface to describe the basic operations of a notice controller.
    /// </summary>
    public interface INoticeViewController
    {
        /// <summary>
        /// Details how to present the notice.
        /// </summary>
        /// <param name="type">The presentation type.</param>
        void Present(ViewPresentation type);

        /// <summary>
        /// Set the notice message.
        /// </summary>
        /// <param name="inputMessage">The notice message.</param>
        void SetNoticeMessage(INoticeMessage inputMessage);
    }
}
