/*
 * Bundles time left as a long with the reminder delegate.
 */
namespace Belsavel.Game
{
    public struct TimedOrderSetReminderViewConfig
    {
        public long TimeLeft;
        public ITimedOrderSetReminderViewDelegate Delegate;
    }
}
