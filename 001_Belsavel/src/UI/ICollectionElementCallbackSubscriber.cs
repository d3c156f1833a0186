/*
 * Hooks for setting up and cleaning up one collection view element.
 */
namespace Belsavel.UI
{
    public interface ICollectionElementCallbackSubscriber
    {
        void OnSetupElement(ICollectionViewElement element); 
        void OnCleanupElement(ICollectionViewElement element);
    }
}
