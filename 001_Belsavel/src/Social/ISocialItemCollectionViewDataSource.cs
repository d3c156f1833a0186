/*
 * Hands out a collection view data provider and an element callback subscriber as separate
 * properties.
 */
using Belsavel.UI;

namespace Belsavel.Social
{
	public interface ISocialItemCollectionViewDataSource
	{
		ICollectionViewDataProvider CollectionViewDataProvider { get; }
		ICollectionElementCallbackSubscriber CollectionElementCallbackSubscriber { get; }
	}
}
