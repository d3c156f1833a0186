/*
 * Supplies the currently active tab index for a tab navigated view.
 */
namespace Belsavel.UI
{
    public interface ITabNavigatedViewDataSource
    {
        int ActiveIndex { get; }
    }
}
