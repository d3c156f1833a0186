/*
 * Notified with the collection view once its layout completes.
 */
namespace Belsavel.UI
{
    public interface ICollectionViewCallbackSubscriber
    {
        void OnCollectionLayoutComplete(ICollectionView collectionView);
    }
}
