/*
 * Receives notifications for the beginning and the end of a hold.
 */
namespace Belsavel.UI
{
    public interface IHoldHandler
    {
        void OnBeginHold();

        void OnEndHold();
    }
}
