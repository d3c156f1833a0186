/*
 * Receives one parameterless call to close the dialog.
 */
namespace Belsavel.Game
{
    public interface ItemLockedViewDelegate
    {
        void CloseDialog();
    }
}
