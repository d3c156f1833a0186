/*
 * Notified on a view presentation manager before an action is pushed and after one is removed;
 * unlike IPresentationEventSubscriber, each call also carries the action.
 */
namespace Belsavel.UI
{
    public interface IOtherPresentationEventSubscriber
    {
        void OnWillPushOtherAction(IViewPresentationManager viewPresentationManager, IPresentationAction presentationAction);
        void OnDidRemoveOtherAction(IViewPresentationManager viewPresentationManager, IPresentationAction presentationAction);
    }
}
