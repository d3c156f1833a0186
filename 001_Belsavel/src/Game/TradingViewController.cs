using System;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.Game.Trade;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;

namespace Belsavel.Game
{
    /// <summary>
    /// Controller of the trading dialog. It feeds the player's sale slots and the trading post's
    /// offers to their collections, carries out what is done on a slot (list an item, collect the
    /// coins, unlock the next slot, withdraw a listing) and refreshes the post. Every change of the
    /// side shop or the post reloads the cells that registered for it.
    /// </summary>
    public class TradingViewController : ITradingViewDelegate,
        ITradingSellCollectionViewControllerDataProvider,
        ITradingSellCellViewControllerDelegate,
        ITradingBuyCollectionViewControllerDataProvider,
        ITradingBuyCellViewControllerDelegate,
        IViewEventSubscriber,
        IViewDismissSubscriber
    {
        private TradingView _view;
        private TradingSellCollectionViewController _sellCollectionViewController;
        private TradingBuyCollectionViewController _buyCollectionViewController;
        private Action _refreshCallbacks;

        private Tooltip _saleItemTooltip;
        private int _saleItemTooltipIndex = -1;
        private ViewLoadRequest _tooltipLoadRequest = new ViewLoadRequest();

        public static void Present(TradingViewController controller, ViewPresentation type)
        {
            ViewPresentationManager.Instance.Push(controller.ShowView, type);
        }

        private void ShowView()
        {
            MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>("TradingDialog", dialog =>
            {
                // Removed again in OnViewDismiss.
                HUDStack.Instance.Push(HUDStack.State.Currency);

                TradingPost.OnTradingPostUpdated += HandleTradingPostUpdated;
                UserSideShop.OnUserSideShopUpdated += Refresh;

                _view = dialog.GetComponent<TradingView>();
                _view.Configure(new TradingViewConfig { viewDelegate = this });

                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

                dialog.SubscribeToViewEvents(this);
                dialog.Show();

                // Sales that ended while the dialog was closed, and an outdated post, are asked for
                // now; the answers arrive through the update events.
                TradingManager.RefreshCurrentUserSideShopIfNecessary();
                PollTradingPost();
            });
        }

        public void OnViewDismiss(GameObject view)
        {
            HideSaleItemTooltip();
            TradingPost.OnTradingPostUpdated -= HandleTradingPostUpdated;
            UserSideShop.OnUserSideShopUpdated -= Refresh;

            CleanupCollectionViews();
            HUDStack.Instance.Remove(HUDStack.State.Currency);

            ViewPresentationManager.Instance.Remove(ShowView);
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }

        #region ITradingViewDelegate

        public void Dismiss()
        {
            if (_view != null)
            {
                _view.GetComponent<Dialog>().Hide();
            }
        }

        public void SetupCollectionView(TradingView.TradingMode tradingMode)
        {
            HideSaleItemTooltip();
            CleanupCollectionViews();

            switch (tradingMode)
            {
                case TradingView.TradingMode.Sell:
                    _sellCollectionViewController = new TradingSellCollectionViewController(_view.SellCollectionView, this, this);
                    TradingSellCollectionViewController.Present(_sellCollectionViewController);
                    break;
                case TradingView.TradingMode.Buy:
                    _buyCollectionViewController = new TradingBuyCollectionViewController(_view.BuyCollectionView, this, this);
                    TradingBuyCollectionViewController.Present(_buyCollectionViewController);
                    break;
            }
        }

        /// <summary>
        /// While the post is still valid a refresh is paid for with gems, through the gem upsell
        /// when the player has too few; once it has expired the refresh is free.
        /// </summary>
        public void HandleRefreshPressed()
        {
            if (TradingManager.IsTradingPostValid())
            {
                if (LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(RefreshFavorCost, CurrencyType.Favor))
                {
                    TradingManager.FertilizeTradingPostRefresh(null);
                }
                else
                {
                    AppUpsellManager.Instance.DisplayGemUpsell(RefreshFavorCost, null, () => TradingManager.FertilizeTradingPostRefresh(null));
                }
            }
            else
            {
                TradingManager.RequestTradingPostRefresh(null);
            }
        }

        public long RefreshTimeLeft
        {
            get { return TradingManager.GetTradingPostTimeRemaining(); }
        }

        public int RefreshFavorCost
        {
            get { return AppConstants.Instance.TradingPostForceRefreshFavorCost; }
        }

        public void PollTradingPost()
        {
            TradingManager.RefreshTradingPostIfNecessary();
        }

        #endregion

        #region ITradingSellCollectionViewControllerDataProvider

        /// <summary>
        /// The unlocked slots and every slot still for sale: the slot cost schedule ends with the
        /// first slot that costs nothing. A schedule without an end shows one slot for sale.
        /// </summary>
        public int MaxSlots
        {
            get
            {
                foreach (var step in AppConstants.Instance.UserSideShopSlotCostSchedule)
                {
                    if (step.Key > UnlockedSlots && step.Value <= 0)
                    {
                        return step.Key - 1;
                    }
                }
                return TradingManager.AtMaxSlotCount() ? UnlockedSlots : UnlockedSlots + 1;
            }
        }

        public int UnlockedSlots
        {
            get { return UserSideShop.Instance.SlotQuantity; }
        }

        public int SlotUnlockPrice
        {
            get { return TradingManager.CostForNextSlot(); }
        }

        public ISaleItem GetSaleItem(int index)
        {
            return UserSideShop.Instance.SaleItemList.SaleItemForSlotIndex(index);
        }

        /// <summary>
        /// Past the unlocked slots only the next one is for sale. An unlocked slot is idle when it
        /// holds no listing or a withdrawn or collected one.
        /// </summary>
        public TradingSellCellView.SlotMode GetSlotMode(int index)
        {
            if (index >= UnlockedSlots)
            {
                return (index == UnlockedSlots && !TradingManager.AtMaxSlotCount()) ? TradingSellCellView.SlotMode.LockedForSale : TradingSellCellView.SlotMode.Locked;
            }

            ISaleItem saleItem = GetSaleItem(index);
            if (saleItem == null || saleItem.IsDiscarded)
            {
                return TradingSellCellView.SlotMode.Idle;
            }
            return saleItem.IsSold ? TradingSellCellView.SlotMode.ReadyToCollect : TradingSellCellView.SlotMode.OnSale;
        }

        #endregion

        #region ITradingSellCellViewControllerDelegate

        public void PurchaseLockedSlot()
        {
            int cost = TradingManager.CostForNextSlot();
            if (LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(cost, CurrencyType.Favor))
            {
                UnlockNextSlot();
            }
            else
            {
                AppUpsellManager.Instance.DisplayGemUpsell(cost, null, UnlockNextSlot);
            }
        }

        /// <summary>
        /// Opens the item picker; the sale it confirms is listed in this slot, and advertised when
        /// the player asked for it.
        /// </summary>
        public void IdleSlotSelected(int index)
        {
            HideSaleItemTooltip();
            TradingItemSelectionViewController.Present(new TradingItemSelectionViewController((itemId, price, quantity, isPromoted) =>
            {
                if (TradingManager.AddSaleItem(itemId, quantity, price, index, TimeUtils.Now) && isPromoted)
                {
                    TradingManager.AdvertiseSaleItem(GetSaleItem(index));
                }
                Refresh();
            }), ViewPresentation.Immediate);
        }

        public bool CollectCoinsFromSale(int index)
        {
            return TradingManager.CollectCoinFromSale(index);
        }

        public void RegisterRefreshCallback(Action refreshCallback)
        {
            _refreshCallbacks += refreshCallback;
        }

        public void UnregisterRefreshCallback(Action refreshCallback)
        {
            _refreshCallbacks -= refreshCallback;
        }

        /// <summary>
        /// Tapping the slot whose tooltip is showing hides it; tapping another moves it there.
        /// </summary>
        public void ToggleTooltip(int index, RectTransform target)
        {
            bool wasShowingIndex = _saleItemTooltipIndex == index;
            HideSaleItemTooltip();
            if (wasShowingIndex)
            {
                return;
            }

            _saleItemTooltipIndex = index;
            _tooltipLoadRequest = ViewManagerRegistry.MainViewManager.Create<Tooltip>("TradingSaleItemTooltip", tooltip =>
            {
                _saleItemTooltip = tooltip;
                tooltip.GetComponent<TradingSaleItemTooltipView>().Configure(this, index);
                tooltip.ShowOnView(target, Direction.Up);
            });
        }

        #endregion

        #region ITradingBuyCollectionViewControllerDataProvider

        public ITradingPostSaleItem GetTradingPostSaleItem(int index)
        {
            return TradingPost.Instance.TradingPostSaleItemList.TradingPostSaleItemForSlotIndex(index);
        }

        #endregion

        /// <summary>
        /// Takes the listing of that slot off sale.
        /// </summary>
        public void WithdrawSaleItem(int index)
        {
            HideSaleItemTooltip();
            if (TradingManager.DiscardSaleItem(GetSaleItem(index) as SaleItem))
            {
                Refresh();
            }
        }

        private void UnlockNextSlot()
        {
            if (TradingManager.UnlockNextSideShopSlot())
            {
                // The sell collection gets one more cell when the last slot for sale was bought.
                SetupCollectionView(TradingView.TradingMode.Sell);
            }
        }

        private void HandleTradingPostUpdated()
        {
            if (_view != null)
            {
                _view.Refresh();
            }
            Refresh();
        }

        private void Refresh()
        {
            if (_refreshCallbacks != null)
            {
                _refreshCallbacks();
            }
        }

        private void HideSaleItemTooltip()
        {
            _tooltipLoadRequest.Cancel();
            if (_saleItemTooltip != null)
            {
                _saleItemTooltip.Hide();
                _saleItemTooltip = null;
            }
            _saleItemTooltipIndex = -1;
        }

        private void CleanupCollectionViews()
        {
            if (_sellCollectionViewController != null)
            {
                _sellCollectionViewController.Cleanup();
                _sellCollectionViewController = null;
            }
            if (_buyCollectionViewController != null)
            {
                _buyCollectionViewController.Cleanup();
                _buyCollectionViewController = null;
            }
        }
    }
}
