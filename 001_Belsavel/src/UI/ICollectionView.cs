/*
 * A collection view fed by a settable data provider, with an element callback subscriber, layout
 * subscribers added through Subscribe and removed through Unsubscribe, an element selector,
 * reloading of one index or of all data, and cleanup.
 */
namespace Belsavel.UI
{
    public interface ICollectionView
    {
        ICollectionViewDataProvider DataProvider { get; set; }

        ICollectionElementCallbackSubscriber ElementCallbackSubscriber { get; set; }

        void Subscribe(ICollectionViewCallbackSubscriber subscriber);
        void Unsubscribe(ICollectionViewCallbackSubscriber subscriber);

        IElementSelector ElementSelector { get; }

		void ReloadIndex(int index);
        void ReloadData();
		void Cleanup();
	}
}
