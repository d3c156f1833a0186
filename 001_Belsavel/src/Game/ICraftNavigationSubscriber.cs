/*
 * Asked to navigate to the source building for a given item ID.
 */
namespace Belsavel.Game
{
    public interface ICraftNavigationSubscriber
    {
        void OnNavigateToSourceBuilding(int itemId);
    }
}
