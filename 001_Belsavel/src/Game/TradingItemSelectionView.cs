/*
 * Lays out the item selection screen. Configure stores the close delegate, shows storage usage as
 * a label and a slider, and configures the embedded price selection view with its own delegate and
 * data source taken from the same config. The collection view is exposed through a property for
 * use outside this class.
 */
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;
using System;
using Belsavel.Core;
using Belsavel.CellBoard;
using Belsavel.Rewards;

namespace Belsavel.Game
{
    public class TradingItemSelectionView : MonoBehaviour, IConfigurable<TradingItemSelectionViewConfig>
    {
        [SerializeField] TradingItemSelectionCollectionView       _collectionView;
        [SerializeField] TradingItemPriceSelectionView            _priceSelectionView;
        [SerializeField] Slider                                   _capacitySlider;
        [SerializeField] FontController                           _capacityLabel;

        ITradingItemSelectionViewDelegate                         _delegate;
        
        public TradingItemSelectionCollectionView TradingItemSelectionCollectionView { get { return _collectionView; } }
        
        public void Configure(TradingItemSelectionViewConfig config)
        {
            _delegate = config.Delegate;

            _capacityLabel.text = config.CurrentStorageUsage.ToString("n0") + "/" + config.StorageCapactiy.ToString("n0");
            // The float cast avoids integer division, so a usage of 45 with a capacity of 100
            // gives 0.45.
            _capacitySlider.value = config.CurrentStorageUsage 
                                    / (float)config.StorageCapactiy;
            
            _priceSelectionView.Configure(new TradingItemPriceSelectionViewConfig()
            {
                Delegate = config.ItemPriceDelegate,
                DataSource = config.ItemPriceDataSource
            });
        }
        
        /// <summary>
        /// Closing is left to the delegate.
        /// </summary>
        public void OnClosePressed()
        {
            _delegate.Dismiss();
        }
    }
}
