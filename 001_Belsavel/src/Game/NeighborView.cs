/*
 * The neighbor panel's view. It hands the collection view its data provider and element callbacks
 * from NeighborViewController, and forwards the close and add-friends buttons to it. Unlike the
 * add-friends view, Refresh reloads immediately and has no wait for showing.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class NeighborView : MonoBehaviour, IConfigurable<NeighborViewController>
    {
        [SerializeField]
        private GameObject _collectionContainer;
        [SerializeField]
        private GameObject _connectionFailedView;
        
        private CollectionView _collectionView;
        private NeighborViewController _controller;

        private void Awake()
        {
            _collectionView = _collectionContainer.gameObject.GetComponent<CollectionView>();
        }
        
        /// <summary>
        /// Called after Awake has found _collectionView; the failed-connection panel starts hidden
        /// until ShowFailedView.
        /// </summary>
        public void Configure(NeighborViewController controller)
        {
            _controller = controller;
            
            _collectionView.ElementCallbackSubscriber = _controller;
            _collectionView.DataProvider = _controller;
            _connectionFailedView.SetActive(false);
        }

        public void ShowFailedView()
        {
            _connectionFailedView.SetActive(true);
        }

        public void Refresh()
        {
            _collectionView.ReloadData();
        }

        public void OnClosePressed()
        {
            _controller.CloseSlider();
        }

        public void OnAddFriendsPressed()
        {
            _controller.ShowAddsFriend();
        }

    }
}
