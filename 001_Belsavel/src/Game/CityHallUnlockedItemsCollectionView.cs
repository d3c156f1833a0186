/*
 * Binds a CollectionView to the unlocked-items controller, which serves as both data provider and
 * cell callback subscriber. Configure subscribes for layout events and reloads the data. When the
 * first layout finishes it scrolls to the first element and then unsubscribes, so later Refresh
 * reloads keep their scroll position.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    public class CityHallUnlockedItemsCollectionView : MonoBehaviour, IConfigurable<CityHallUnlockedItemsCollectionViewController>, ICollectionViewCallbackSubscriber
    {
        [SerializeField]
        private CollectionView _collectionView;

        public void Configure(CityHallUnlockedItemsCollectionViewController controller)
        {
            _collectionView.Subscribe(this);

            _collectionView.ElementCallbackSubscriber = controller;
            _collectionView.DataProvider = controller;
            _collectionView.ReloadData();
        }

        #region ICollectionViewCallbackSubscriber implementation

        public void OnCollectionLayoutComplete(ICollectionView collectionView)
        {
            // Jumps to element 0 at once, with zero durations, before unsubscribing so only the
            // layout after Configure resets the scroll.
            _collectionView.SpatialHandler.MoveToIndex(0, 0f, 0f, false);
            _collectionView.Unsubscribe(this);
        }

        #endregion

        public void Cleanup()
        {
            _collectionView.Cleanup();
        }

        public void Refresh()
        {
            if (_collectionView != null)
            {
                _collectionView.ReloadData();
            }
        }
    }
}
