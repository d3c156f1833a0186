/*
 * Handles dismiss, collection view setup per trading mode, refresh presses and polling, and
 * exposes refresh time left and favor cost.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public interface ITradingViewDelegate
    {
        void Dismiss();
        void SetupCollectionView(TradingView.TradingMode tradingMode);
        void HandleRefreshPressed();

        long RefreshTimeLeft { get; }
        int RefreshFavorCost { get; }

        void PollTradingPost();
    }
}
