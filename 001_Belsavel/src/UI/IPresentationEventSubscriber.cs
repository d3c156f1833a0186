/*
 * Notified before a push and after a removal, given only the manager.
 */
namespace Belsavel.UI
{
    public interface IPresentationEventSubscriber
    {
        void OnWillPushAction(IViewPresentationManager viewPresentationManager);
        void OnDidRemoveAction(IViewPresentationManager viewPresentationManager);
    }
}
