/*
 * Holds the item selection grid and passes configuration to a sibling ICollectionView that Awake
 * fetches. Configure sets its subscriber and data provider from the config and then reloads it,
 * and Cleanup forwards to it. Layout exposes the grid so the controller can size each cell.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    public class TradingItemSelectionCollectionView : MonoBehaviour, IConfigurable<TradingItemSelectionCollectionViewConfig>
    {
        [SerializeField] GridLayoutGroup          _layout;
        
        ICollectionView                             _collectionView;
        
        public GridLayoutGroup Layout { get { return _layout; } }
        
        void Awake()
        {
            _collectionView = GetComponent<ICollectionView>();
        }
        
        public void Configure(TradingItemSelectionCollectionViewConfig config)
        {
            _collectionView.ElementCallbackSubscriber = config.Subscriber;
            _collectionView.DataProvider = config.DataProvider;
            _collectionView.ReloadData();
        }
        
        public void Cleanup()
        {
            _collectionView.Cleanup();
        }
    }
}
