/*
 * Renders one trading-post listing as a cell that is either buyable or sold. Configure takes a
 * delegate and a data source from its config, fills labels, images and badges from the data source
 * according to the slot mode, then sets the animator flags. The data source supplies the item
 * image, price, quantity, seller name and avatar, the badge set and the world event badge image.
 * Taps go back to the delegate through OnCellSelected. Cells are reconfigured in place, so each
 * setup stops running coroutines before it starts a new avatar download.
 */
using Belsavel.Core;
using Belsavel.Social;
using Belsavel.UI;
using Belsavel.Game.Trade;
using Belsavel.Currency;
using Belsavel.CellBoard;
using Belsavel.Quests;
using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;
using Belsavel.Game.WorldEvent;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Belsavel.Game
{
    /// <summary>
    /// Requiring a Button lets both setup paths call GetComponent&lt;Button&gt;() to set
    /// interactable without checking for null.
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class TradingBuyCellView : MonoBehaviour, IConfigurable<TradingBuyCellViewConfig>, ICollectionViewElement
    {
        /// <summary>
        /// Badges the data source may request; the cell shows the matching badge object for each
        /// type in the set it returns.
        /// </summary>
        public enum BadgeType
        {
            None,
            TimedOrder,
            Order,
            Quest,
            WorldEvent,
        }
        
        /// <summary>
        /// Selects which setup path Configure runs and which animator state flag is raised.
        /// </summary>
        public enum SlotMode
        {
            OnSale,
            Sold,
        }
        
        /// <summary>
        /// Animator bool parameter names; Configure sets all three on every call.
        /// </summary>
        const string kAnimationStateConfigured = "Configured";
        const string kAnimationStateOnSale = "OnSale";
        const string kAnimationStateSold = "Sold";
        
        [SerializeField] Animator                   _animator;
        
        [SerializeField] Image                      _itemImage;
        [SerializeField] Image			            _playerImage;
        [SerializeField] Image			            _defaultPlayerImage;
        
        [SerializeField] FontController             _price;
        [SerializeField] FontController             _quantity;
        [SerializeField] FontController             _playerName;
        
        [SerializeField] GameObject                 _soldContainer;
        [SerializeField] GameObject                 _questBadge;
        [SerializeField] GameObject                 _orderBadge;
        [SerializeField] GameObject                 _timedOrderBadge;
        [SerializeField] GameObject                 _worldEventBadge;
        [SerializeField] GameObject                 _badgeContainer;
        [SerializeField] Image                      _worldEventBadgeImage;

        ITradingBuyCellViewDelegate         _delegate;
        ITradingBuyCellViewDataSource       _dataSource;
        
        public Image ItemImage { get { return _itemImage; } }
        
        /// <summary>
        /// Row index assigned through ICollectionViewElement; the collection controllers read it to
        /// decide which sale item this cell shows.
        /// </summary>
        public int Index { get; set; }
        
        /// <summary>
        /// The delegate and data source are stored before the setup call because both setup methods
        /// read _dataSource. OnSale and Sold exclude each other, so exactly one of the two state
        /// bools is true afterwards, and Configured stays true once set.
        /// </summary>
        public void Configure(TradingBuyCellViewConfig config)
        {
            _delegate = config.Delegate;
            _dataSource = config.DataSource;
            
            switch(config.SlotMode)
            {
            case SlotMode.OnSale:
                SetupOnSale();
                break;
            case SlotMode.Sold:
                SetupSold();
                break;
            }

            _animator.SetBool(kAnimationStateOnSale, config.SlotMode == SlotMode.OnSale);
            _animator.SetBool(kAnimationStateSold, config.SlotMode == SlotMode.Sold);
            _animator.SetBool(kAnimationStateConfigured, true);
        }
        
        void SetupOnSale()
        {            
            // Cancels an avatar download started by an earlier configuration of this reused cell,
            // so it cannot write into _playerImage after the new data is applied.
            StopAllCoroutines();
            
            _itemImage.AsyncLoadSprite(_dataSource.ItemImageName);
            _price.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_dataSource.Price);
            // The n0 format adds group separators and no decimals, so a quantity of 1500 shows as
            // x1,500 under an English culture.
            _quantity.text = string.Format("x{0}",_dataSource.Quantity.ToString("n0"));
            _playerName.text = _dataSource.PlayerName;
            
            var badgeTypes = _dataSource.GetBadgeTypes();

            // The container is shown only when at least one badge applies; each badge inside it is
            // then toggled separately.
            _badgeContainer.SetActive(badgeTypes.Count > 0);
            _orderBadge.SetActive(badgeTypes.Contains(BadgeType.Order));
            _timedOrderBadge.SetActive(badgeTypes.Contains(BadgeType.TimedOrder));
            _questBadge.SetActive(badgeTypes.Contains(BadgeType.Quest));
            
            var isForWorldEvent = badgeTypes.Contains(BadgeType.WorldEvent);
            _worldEventBadge.SetActive(isForWorldEvent);
            
            // The world event badge image is loaded only when that badge is visible.
            if(isForWorldEvent)
            {
                _worldEventBadgeImage.AsyncLoadSprite(_dataSource.WorldEventBadgeImageName);
            }
            
            var imageName = _dataSource.PlayerImageName;
            
            // A non-empty avatar name shows the downloaded profile image, with the default
            // thumbnail name passed to the helper. Otherwise the built-in default image is shown
            // instead.
            if(!string.IsNullOrEmpty(imageName))
            {
                _playerImage.enabled = true;
                _defaultPlayerImage.enabled = false;
                StartCoroutine(FacebookHelper.Instance.DownloadProfileImage(imageName, _playerImage, "guide_sam_thumb.png"));
            }
            else
            {
                _playerImage.enabled = false;
                _defaultPlayerImage.enabled = true;
            }
            
            // An on-sale cell stays tappable so OnCellSelected can reach the delegate.
            GetComponent<Button>().interactable = true;
        }
        
        /// <summary>
        /// A sold cell shows the item, quantity and seller but no price, and its button is made
        /// non-interactable.
        /// </summary>
        void SetupSold()
        {
            StopAllCoroutines();
            
            _itemImage.AsyncLoadSprite(_dataSource.ItemImageName);
            _quantity.text = string.Format("x{0}",_dataSource.Quantity.ToString("n0"));
            _playerName.text = _dataSource.PlayerName;
            _orderBadge.SetActive(false);
            _questBadge.SetActive(false);
            
            var imageName = _dataSource.PlayerImageName;
            
            if(!string.IsNullOrEmpty(imageName))
            {
                _playerImage.enabled = true;
                _defaultPlayerImage.enabled = false;
                StartCoroutine(FacebookHelper.Instance.DownloadProfileImage(imageName, _playerImage, "guide_sam_thumb.png"));
            }
            else
            {
                _playerImage.enabled = false;
                _defaultPlayerImage.enabled = true;
            }
            
            GetComponent<Button>().interactable = false;
        }
        
        /// <summary>
        /// Forwards a tap to the delegate, which acts according to the current slot mode.
        /// </summary>
        public void OnCellSelected()
        {
            _delegate.HandleCellSelected();
        }
    }
}
