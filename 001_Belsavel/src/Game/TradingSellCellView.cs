/*
 * Renders one trading-post sell slot in one of five modes. Configure stores the data source and
 * delegate from the config and calls SetMode. SetMode fills the widgets for that mode from the
 * data source and then sets the animator bools. Idle and Locked read no data, and Idle is the case
 * where every mode bool is false. Taps reach the delegate through OnCellSelected.
 * ReadyToCollectCurrencyImageRect gives the cell controller a starting point for the flying cash
 * reward.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Game.Trade;
using UnityEngine.UI;
using Belsavel.Rewards;
using Belsavel.Currency;
using Belsavel.Rewards.FlyingObject;
using Belsavel.Core;
using Belsavel.Social;

namespace Belsavel.Game
{
    public class TradingSellCellView : MonoBehaviour, IConfigurable<TradingSellCellViewConfig>, ICollectionViewElement
    {
        /// <summary>
        /// The cell controller stores the slot's mode from its data and chooses its tap action from
        /// it.
        /// </summary>
        public enum SlotMode
        {
            Idle,
            OnSale,
            ReadyToCollect,
            LockedForSale,
            Locked
        }

        /// <summary>
        /// These must match the parameter names defined on the animator, since SetMode passes them
        /// to SetBool.
        /// </summary>
        private const string kAnimatorStateConfigured = "Configured";
        private const string kAnimatorStateOnSale = "OnSale";
        private const string kAnimatorStateLocked = "Locked";
        private const string kAnimatorStateLockedForSale = "LockedForSale";
        private const string kAnimatorStateReadyToCollect = "ReadyToCollect";

        private ITradingSellCellViewDelegate _delegate;
        private ITradingSellCellViewDataSource _dataSource;

        [SerializeField]
        Animator _animator;

        [Header("Containers")]
        [SerializeField]
        private GameObject _idleContainer;

        [SerializeField]
        private GameObject _onSaleContainer;

        [SerializeField]
        private GameObject _lockedContainer;

        [SerializeField]
        private GameObject _lockedForSaleContainer;

        [SerializeField]
        private GameObject _readyToCollectContainer;

        [SerializeField]
        [Header("On Sale")]
        private Image _onSaleImage;

        [SerializeField]
        private FontController _onSalePrice;

        [SerializeField]
        private FontController _onSaleQuantity;

        [SerializeField]
        private GameObject _onSalePromotionObject;

        [SerializeField]
        [Header("Locked For Sale")]
        private FontController _lockedForSalePrice;

        [Header("Ready To Collect")]
        [SerializeField]
        private Image _readyToCollectImage;

        [SerializeField]
        private Image _readyToCollectCurrencyImage;

        [SerializeField]
        private FontController _readyToCollectPrice;

        [SerializeField]
        private GameObject _readyToCollectPromotionObject;

        [SerializeField]
        private FontController _readyToCollectBuyerName;

        [SerializeField]
        private Image _readyToCollectionBuyerImage;

        [SerializeField]
        private Image _readyToCollectionDefaultBuyerImage;

        /// <summary>
        /// The data source must be set before SetMode, because the setup methods read it right
        /// away.
        /// </summary>
        public void Configure(TradingSellCellViewConfig config)
        {
            _dataSource = config.DataSource;
            _delegate = config.Delegate;
            SetMode(config.SlotMode);
        }

        public int Index { get; set; }

        /// <summary>
        /// TradingSellCellViewController uses this as the starting point of the flying cash reward
        /// when a sale is collected.
        /// </summary>
        public RectTransform ReadyToCollectCurrencyImageRect
        {
            get
            {
                return _readyToCollectCurrencyImage.transform as RectTransform;
            }
        }

        private void SetMode(SlotMode mode)
        {
            switch (mode)
            {
                case SlotMode.Idle:
                    SetupIdle();
                    break;
                case SlotMode.OnSale:
                    SetupOnSale();
                    break;
                case SlotMode.Locked:
                    SetupLocked();
                    break;
                case SlotMode.LockedForSale:
                    SetupLockedForSale();
                    break;
                case SlotMode.ReadyToCollect:
                    SetupReadyToCollect();
                    break;
            }

            // For each of the four non-idle modes exactly one of these bools is true, and Idle
            // sets all four to false. Configured is set true on every call.
            _animator.SetBool(kAnimatorStateOnSale, mode == SlotMode.OnSale);
            _animator.SetBool(kAnimatorStateLocked, mode == SlotMode.Locked);
            _animator.SetBool(kAnimatorStateLockedForSale, mode == SlotMode.LockedForSale);
            _animator.SetBool(kAnimatorStateReadyToCollect, mode == SlotMode.ReadyToCollect);
            _animator.SetBool(kAnimatorStateConfigured, true);

        }


        void SetupIdle()
        {

        }

        void SetupOnSale()
        {
            _onSalePromotionObject.SetActive(_dataSource.IsPromoted);
            _onSalePrice.text = Belsavel.Currency.LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_dataSource.ItemPrice);
            // n0 adds group separators and no decimals, so 1500 becomes "x1,500" under an English
            // culture.
            _onSaleQuantity.text = string.Format("x{0}", _dataSource.ItemQuantity.ToString("n0"));
            _onSaleImage.AsyncLoadSprite(_dataSource.ImageName);
        }

        void SetupLocked()
        {
        }

        void SetupLockedForSale()
        {
            _lockedForSalePrice.text = Belsavel.Currency.LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_dataSource.UpgradePrice);
        }

        void SetupReadyToCollect()
        {
            // Stops a profile image download started by an earlier configure of this cell, so a
            // late download cannot replace the image of the sale now shown.
            this.StopAllCoroutines();

            _readyToCollectPromotionObject.SetActive(_dataSource.IsPromoted);
            _readyToCollectPrice.text = Belsavel.Currency.LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_dataSource.ItemPrice);
            _readyToCollectImage.AsyncLoadSprite(_dataSource.ImageName);
            _readyToCollectBuyerName.text = _dataSource.BuyerName;

            string buyerImage = _dataSource.BuyerImage;

            if (!string.IsNullOrEmpty(buyerImage))
            {
                _readyToCollectionBuyerImage.enabled = true;
                _readyToCollectionDefaultBuyerImage.enabled = false;

                // The coroutine runs on this cell, which lets the StopAllCoroutines call above
                // cancel it on the next configure.
                StartCoroutine(FacebookHelper.Instance.DownloadProfileImage(buyerImage, _readyToCollectionBuyerImage, "guide_sam_thumb.png"));
            }
            else
            {
                // With no buyer avatar, the default buyer image is shown instead.
                _readyToCollectionBuyerImage.enabled = false;
                _readyToCollectionDefaultBuyerImage.enabled = true;
            }
        }

        public void OnCellSelected()
        {
            // Forwards every tap; the delegate decides from the slot mode what happens.
            _delegate.HandleCellSelected();
        }
    }
}
