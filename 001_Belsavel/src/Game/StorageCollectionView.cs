/*
 * Binds a collection view component on the same GameObject to a storage controller, which becomes
 * both its data source and its element callback target. It also exposes the grid layout whose cell
 * size fixes every element's size.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    public class StorageCollectionView : MonoBehaviour, IConfigurable<StorageCollectionViewController>
    {
        private ICollectionView _collectionView;
        [SerializeField] private GridLayoutGroup _layout;

        public GridLayoutGroup Layout
        {
            get
            {
                return _layout;
            }
        }

        void Awake()
        {
            _collectionView = gameObject.GetComponent<ICollectionView>();
        }

        public void Configure(StorageCollectionViewController controller)
        {
            // Awake must have run first, because the collection view is looked up only there.
            _collectionView.ElementCallbackSubscriber = controller;
            _collectionView.DataProvider = controller;
            _collectionView.ReloadData();
        }
    }
}
