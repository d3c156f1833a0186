/*
 * Contextual view for cell editing that can be presented, toggled, dismissed, and queried.
 */
namespace Belsavel.Game
{
    public interface ICellEditContextualViewController
    {
        void Present();

        void SetActive(bool active);

        void Dismiss();

        bool IsShowing();
    }
}
