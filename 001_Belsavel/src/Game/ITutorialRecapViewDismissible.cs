/*
 * Declares a single parameterless Dismiss call for a recap view.
 */
namespace Belsavel.Game
{
    public interface ITutorialRecapViewDismissible
    {
        void Dismiss();
    }
}
