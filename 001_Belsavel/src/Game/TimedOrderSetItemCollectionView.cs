using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// Hands the data provider and the element subscriber to the ICollectionView on the same
    /// GameObject; the timed order board has one for its orders and one for its cooldown.
    /// </summary>
    public class TimedOrderSetItemCollectionView : MonoBehaviour, IConfigurable<TimedOrderSetItemCollectionViewConfig>
    {
        [SerializeField] private GridLayoutGroup _layout;

        private ICollectionView _collectionView;

        public GridLayoutGroup Layout { get { return _layout; } }

        void Awake()
        {
            _collectionView = GetComponent<ICollectionView>();
        }

        public void Configure(TimedOrderSetItemCollectionViewConfig config)
        {
            _collectionView.ElementCallbackSubscriber = config.CallbackSubscriber;
            _collectionView.DataProvider = config.DataProvider;
            _collectionView.ReloadData();
        }

        public void ReloadIndex(int index)
        {
            _collectionView.ReloadIndex(index);
        }

        public void Cleanup()
        {
            _collectionView.Cleanup();
        }
    }
}
