/*
 * Receives taps on a craft doober and notice that its view was dismissed.
 */
namespace Belsavel.Game
{
    public interface ICraftDooberViewDelegate
    {
        void OnViewDismiss();
        void DooberTapped();
    }
}
