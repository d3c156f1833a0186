/*
 * Receives the index of the tab to make active.
 */
namespace Belsavel.UI
{
	public interface ITabNavigatedViewDelegate
    {
        void SetActiveIndex(int index);
    }
}
