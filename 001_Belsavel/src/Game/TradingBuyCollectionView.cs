/*
 * Wraps a sibling ICollectionView component. Configure hands it the subscriber and data provider
 * from the config and reloads it, and Cleanup forwards to it. Awake must run before either method,
 * because both use the component it fetches; Layout exposes the grid so controllers can size
 * cells.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    public class TradingBuyCollectionView : MonoBehaviour, IConfigurable<TradingBuyCollectionViewConfig>
    {
        [SerializeField] GridLayoutGroup          _layout;
        
        ICollectionView                                 _collectionView;
        
        public GridLayoutGroup Layout { get { return _layout; } }
        
        void Awake()
        {
            _collectionView = GetComponent<ICollectionView>();
        }
        
        public void Configure(TradingBuyCollectionViewConfig config)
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
