/*
 * Hosts the sell slot grid. Awake caches the ICollectionView component on the same object, and
 * Configure gives it the subscriber and data provider before reloading, so Configure must come
 * after Awake. Layout exposes the grid so that cell sizes can be read from it.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Game.Trade;
using UnityEngine.UI;
using Belsavel.Core;

namespace Belsavel.Game
{
    public class TradingSellCollectionView : MonoBehaviour, IConfigurable<TradingSellCollectionViewConfig>
    {
        [SerializeField]
        private GridLayoutGroup _layout;

        private ICollectionView _collectionView;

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

        public void Configure(TradingSellCollectionViewConfig config)
        {
            _collectionView.ElementCallbackSubscriber = config.subscriber;
            _collectionView.DataProvider = config.dataProvider;
            _collectionView.ReloadData();
        }

        public void Cleanup()
        {
            _collectionView.Cleanup();
        }
    }
}
