/*
 * Drives one sell slot cell. It pulls that slot's data from the collection controller by Index,
 * caches it, and serves as the cell's data source and tap handler. ReloadData configures the view
 * with this controller and registers for refresh callbacks with the cell delegate; Cleanup removes
 * that registration. Taps are routed to the delegate by slot mode, and a successful collect plays
 * a flying cash reward during which the slot reloads.
 */
using Belsavel.Game.Trade;
using Belsavel.CellBoard;
using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;
using Belsavel.Social;
using Belsavel.UI;
using UnityEngine;
using Belsavel;

namespace Belsavel.Game
{
    public class TradingSellCellViewController : ITradingSellCellViewDataSource, ITradingSellCellViewDelegate
    {
        private TradingSellCellView _view;
        private ITradingSellCellViewControllerDelegate _delegate;
        private ICollectionElementDataProvider<TradingSellCellViewControllerConfig> _dataProvider;

        private TradingSellCellView.SlotMode _slotMode;
        private ISaleItem _saleItem;
        private int _upgradePrice;

        public TradingSellCellViewController(TradingSellCellView inView, ICollectionElementDataProvider<TradingSellCellViewControllerConfig> inDataProvider, ITradingSellCellViewControllerDelegate inDelegate, int index)
        {
            _view = inView;
            _delegate = inDelegate;
            _dataProvider = inDataProvider;
            // The collection controller can reassign Index later, when this cell view is reused
            // for another slot.
            Index = index;
        }

        public int Index { get; set; }

        public static void Present(TradingSellCellViewController controller)
        {
            controller.ShowView();
        }

        private void ShowView()
        {
            ReloadData();
        }

        public void Cleanup()
        {
            if (_delegate != null)
            {
                _delegate.UnregisterRefreshCallback(this.ReloadData);
            }
        }

        /// <summary>
        /// Reads the config at the current Index, so changing Index before calling this points the
        /// controller at a different slot.
        /// </summary>
        public void ReloadData()
        {
            TradingSellCellViewControllerConfig dataConfig = _dataProvider.GetElementData(Index);
            _saleItem = dataConfig.SaleItem;
            _slotMode = dataConfig.SlotMode;
            _upgradePrice = dataConfig.UpgradePrice;

            _view.Configure(new TradingSellCellViewConfig()
            {
                SlotMode = dataConfig.SlotMode,
                Delegate = this,
                DataSource = this
            });

            // Removing before adding means repeated reloads leave one registration rather than one
            // per call.
            _delegate.UnregisterRefreshCallback(this.ReloadData);
            _delegate.RegisterRefreshCallback(this.ReloadData);
        }

        public int ItemPrice
        {
            get
            {
                // A slot without a sale item reports 0, false or an empty string from these
                // properties.
                return _saleItem == null ? 0 : _saleItem.Price;
            }
        }

        public int ItemQuantity
        {
            get
            {
                return _saleItem == null ? 0 : _saleItem.ItemQuantity;
            }
        }

        public bool IsPromoted
        {
            get
            {
                return _saleItem == null ? false : _saleItem.IsAdvertised;
            }
        }

        public string ImageName
        {
            get
            {
                return _saleItem == null ? string.Empty : _saleItem.Thumbnail;
            }
        }

        public int UpgradePrice
        {
            get
            {
                return _upgradePrice;
            }
        }

        public string BuyerName
        {
            get
            {
                return _saleItem == null ? string.Empty : _saleItem.BuyerName;
            }
        }

        public string BuyerImage
        {
            get
            {
                return _saleItem == null ? string.Empty : _saleItem.BuyerAvatar;
            }
        }

        public void HandleCellSelected()
        {
            // Locked slots match no case, so taps on them do nothing.
            switch (_slotMode)
            {
                case TradingSellCellView.SlotMode.Idle:
                    _delegate.IdleSlotSelected(Index);
                    break;
                case TradingSellCellView.SlotMode.LockedForSale:
                    _delegate.PurchaseLockedSlot();
                    break;
                case TradingSellCellView.SlotMode.OnSale:
                    _delegate.ToggleTooltip(this.Index, _view.transform as RectTransform);
                    break;
                case TradingSellCellView.SlotMode.ReadyToCollect:
                    // The animation plays only when the delegate reports that the coins were
                    // collected.
                    if (_delegate.CollectCoinsFromSale(this.Index))
                    {
                        ReadyToCollectAnimation();
                    }
                    break;
            }
        }

        private void ReadyToCollectAnimation()
        {
            // ItemPrice is read now, before viewLoadedCallback reloads the slot, because the
            // reloaded data may no longer hold this sale.
            CashReward reward = new CashReward(ItemPrice);
            // The reward is taken off the displayed value here and added back in the completion
            // callback, when the flying object finishes.
            reward.RemoveFromDisplayValue();

            IFlyingObjectConfig config = FlyingObjectConfigFactoryManager.GetFactory().MakeConfig(reward, _view.ReadyToCollectCurrencyImageRect);
            // Reloading as soon as the flying view loads lets the slot switch mode while the
            // reward is still in flight.
            config.viewLoadedCallback = (view) =>
            {
                ReloadData();
            };

            config.completionCallback = () =>
            {
                reward.AddToDisplayValue();
            };

            FlyingObjectViewController.Present(new FlyingObjectViewController(config));
        }
    }
}
