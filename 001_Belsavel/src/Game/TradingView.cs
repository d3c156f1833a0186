using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// The trading dialog: the player's own sale slots on one tab, the trading post's offers on the
    /// other, with the countdown to the post's next free refresh and the price of refreshing now.
    /// </summary>
    public class TradingView : MonoBehaviour, IConfigurable<TradingViewConfig>
    {
        public enum TradingMode
        {
            Sell,
            Buy
        }

        [SerializeField] private TradingSellCollectionView _sellCollectionView;
        [SerializeField] private TradingBuyCollectionView _buyCollectionView;
        [SerializeField] private CountdownLabel _refreshTimer;
        [SerializeField] private FontController _refreshCostLabel;

        private ITradingViewDelegate _delegate;

        public TradingSellCollectionView SellCollectionView { get { return _sellCollectionView; } }
        public TradingBuyCollectionView BuyCollectionView { get { return _buyCollectionView; } }

        /// <summary>
        /// Opens on the player's own slots.
        /// </summary>
        public void Configure(TradingViewConfig config)
        {
            _delegate = config.viewDelegate;
            ShowMode(TradingMode.Sell);
            Refresh();
        }

        /// <summary>
        /// Restarts the countdown to the next free refresh; when it runs out the post is polled.
        /// </summary>
        public void Refresh()
        {
            _refreshCostLabel.text = _delegate.RefreshFavorCost.ToString("n0");
            _refreshTimer.SetupCountdown(_delegate.RefreshTimeLeft, null, null, _delegate.PollTradingPost);
        }

        public void OnSellTabPressed()
        {
            ShowMode(TradingMode.Sell);
        }

        public void OnBuyTabPressed()
        {
            ShowMode(TradingMode.Buy);
        }

        public void OnRefreshPressed()
        {
            _delegate.HandleRefreshPressed();
        }

        public void OnClosePressed()
        {
            _delegate.Dismiss();
        }

        private void ShowMode(TradingMode tradingMode)
        {
            _sellCollectionView.gameObject.SetActive(tradingMode == TradingMode.Sell);
            _buyCollectionView.gameObject.SetActive(tradingMode == TradingMode.Buy);
            _delegate.SetupCollectionView(tradingMode);
        }
    }
}
