/*
 * Drives the price and quantity panel used to list an item for sale. Configure stores a delegate
 * and data source, then reloads. With no selected item only the idle container shows; otherwise
 * the steppers get their ranges and starting values, and the promotion toggles start on when a
 * free promotion is available. The free and paid promotion toggles are mirrored through
 * PromotionToggleIsOn, and a countdown re-runs the container setup when the free promotion timer
 * ends. Confirm passes the total price, quantity and promotion choice to the delegate.
 */
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.Social;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;

namespace Belsavel.Game
{
    public class TradingItemPriceSelectionView : MonoBehaviour, IConfigurable<TradingItemPriceSelectionViewConfig>
    {
        [SerializeField] GameObject                             _idleContainer;
        [SerializeField] GameObject                             _selectedContainer;
        [SerializeField] Image                                  _itemImage;
        [SerializeField] FontController                         _itemName;
        [SerializeField] FontController                         _priceLabel;
        [SerializeField] ValueStepper                           _priceStepper;
        [SerializeField] ValueStepper                           _quantityStepper;
        [SerializeField] Toggle					                _freePromotionToggle;
        [SerializeField] Toggle					                _paidPromotionToggle;
        [SerializeField] GameObject					            _freePromotionContainer;
        [SerializeField] GameObject					            _paidPromotionContainer;
        [SerializeField] GameObject                             _freePromotionButtonContainer;
        [SerializeField] GameObject                             _paidPromotionButtonContainer;
        [SerializeField] FontController                         _promotionPriceLabel;
        [SerializeField] CountdownLabel                         _promotionTimer;
        [SerializeField] GameObject                             _promotionBadge;

        ITradingItemPriceSelectionViewDelegate                  _delegate;
        ITradingItemPriceSelectionViewDataSource                _dataSource;
        bool                                                    _promotionToggleIsOn;
        
        public void Configure(TradingItemPriceSelectionViewConfig config)
        {
            _delegate = config.Delegate;
            _dataSource = config.DataSource;

            ReloadData();
        }

        void ReloadData()
        {
            // Without a data source nothing is touched, and the panel keeps its previous state.
            if(_dataSource == null) { return; }
            
            _idleContainer.SetActive(!_dataSource.IsItemSelected);
            _selectedContainer.SetActive(_dataSource.IsItemSelected);

            // Item fields and steppers are filled only while an item is selected.
            if(!_dataSource.IsItemSelected) { return; }
            
            _itemImage.AsyncLoadSprite(_dataSource.ItemImage);
            _itemName.text = _dataSource.ItemName;
            
            _priceStepper.MinimumValue = _dataSource.PriceMin;
            _priceStepper.MaximumValue = _dataSource.PriceMax;
            // Price starts at the data source default, and quantity starts at its minimum below.
            _priceStepper.Value = _dataSource.DefaultPrice;
            
            _quantityStepper.MinimumValue = _dataSource.QuantityMin;
            _quantityStepper.MaximumValue = _dataSource.QuantityMax;
            _quantityStepper.Value = _dataSource.QuantityMin;
            
            // Assigning the property rather than the field also syncs both toggles, the badge and
            // the containers.
            PromotionToggleIsOn = _dataSource.FreePromotionAvailable;

            _promotionPriceLabel.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_dataSource.PromotionFavorCost);
        }
        
        /// <summary>
        /// Total sale price, computed as quantity times unit price and truncated to int; quantity 3
        /// at price 25 gives 75.
        /// </summary>
        int DisplayPrice
        {
            get
            {
                return (int)((_quantityStepper.Value) * (_priceStepper.Value));
            }
        }
        
        bool PromotionToggleIsOn
        {
            get
            {
                return _promotionToggleIsOn;
            }
            // Writes the same value to both toggles so they agree; OnPromotionToggleValueChanged
            // filters the change events this raises.
            set
            {
                _promotionToggleIsOn = value;
                
                _freePromotionToggle.SetIsOn(value);
                _paidPromotionToggle.SetIsOn(value);
                
                _promotionBadge.SetActive(value);
                
                SetupPromotionContainers();
            }
        }
        
        /// <summary>
        /// Free promotion availability decides which container shows. The paid button row replaces
        /// the free one only when no free promotion exists and the toggle is on. While no free
        /// promotion is available, a countdown runs until one is and then calls this method again
        /// to re-evaluate; otherwise the timer is stopped.
        /// </summary>
        void SetupPromotionContainers()
        {
            var freePromotionPresent = _dataSource.FreePromotionAvailable;
            var paidPromotionSelected = !freePromotionPresent && PromotionToggleIsOn;
            
            _freePromotionContainer.SetActive(freePromotionPresent);
            _paidPromotionContainer.SetActive(!freePromotionPresent);
            
            _freePromotionButtonContainer.SetActive(!paidPromotionSelected);
            _paidPromotionButtonContainer.SetActive(paidPromotionSelected);
            
            if(!freePromotionPresent)
            {
                _promotionTimer.SetupCountdown(_dataSource.TimeUntilFreePromotion, null, SetupPromotionContainers);
            }
            else
            {
                _promotionTimer.StopCountdown();
            }
        }
        
        /// <summary>
        /// A change in either stepper recomputes the total label, formatted with group separators
        /// and no decimals.
        /// </summary>
        public void OnStepperValueChanged(float value)
        {
            _priceLabel.text = DisplayPrice.ToString("n0");
        }
        
        /// <summary>
        /// Only touches on the free or paid toggle change state. This ignores value-change events raised by
        /// SetIsOn in the setter, which would otherwise loop.
        /// </summary>
        public void OnPromotionToggleValueChanged(bool value)
        {
            if(_freePromotionToggle.WasTouched() || _paidPromotionToggle.WasTouched())
            {
                PromotionToggleIsOn = value;
            }
        }
        
        /// <summary>
        /// Reading only the free toggle is enough because the setter keeps both toggles equal.
        /// </summary>
        public void OnConfirmPressed()
        {
            _delegate.SaleConfirmed(DisplayPrice,(int)_quantityStepper.Value, _freePromotionToggle.isOn);
        }
        
        /// <summary>
        /// Hands the item image's rect transform to the delegate.
        /// </summary>
        public void OnItemImagePressed()
        {
            _delegate.HandleItemImagePressed(_itemImage.rectTransform);
        }
    }
}
