/*
 * Receives perform-action and dismiss calls from the reminder view.
 */
namespace Belsavel.Game
{
    public interface ITimedOrderSetReminderViewDelegate
    {
         void PerformAction();
         void Dismiss();
    }
}
