using Belsavel.JalneLio;

namespace Belsavel.Game {
    /// <summary>
    /// The pre-authorization prompt for push notifications is a dialog: its rows are dialog rows,
    /// sent under the category it is registered with.
    /// </summary>
    public class LogPreAuthNotificationTracker : DialogJalneLioTracker {
    }
}
