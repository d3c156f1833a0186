/*
 * Wraps the CollectionView on the same GameObject. Awake caches it, Configure wires in the data
 * source's provider and callback subscriber, and the reload methods forward to it. Configure must
 * therefore run after Awake.
 */
using UnityEngine;
using Belsavel.Core;
using UnityEngine.UI;
using Belsavel.UI;

namespace Belsavel.Social {
	// View container for presenting social elements
	public class SocialItemCollectionView : MonoBehaviour, IConfigurable<ISocialItemCollectionViewDataSource> 
	{
		private CollectionView _collectionView;


		void Awake()
		{
			_collectionView = gameObject.GetComponent<CollectionView>();
		}
		
		#region IConfigurable implementation
		
		public void Configure(ISocialItemCollectionViewDataSource dataSource)
		{
			_collectionView.ElementCallbackSubscriber = dataSource.CollectionElementCallbackSubscriber;
			_collectionView.DataProvider = dataSource.CollectionViewDataProvider;
		}
		
		#endregion

		public void ReloadData()
		{
			_collectionView.ReloadData();
		}

		public void ReloadIndex(int index)
		{
			_collectionView.ReloadIndex(index);
		}
	}
}
