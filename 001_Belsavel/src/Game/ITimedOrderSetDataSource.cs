/*
 * Supplies a timed order set view with state flags, costs, remaining and cooldown times as longs,
 * a timer label and reward quantity, and receives its actions: cooldown and expiry completion,
 * close, prizes, buy-all, sending, refreshing, info, speed-up and item collection.
 */
namespace Belsavel.Game
{
    public interface ITimedOrderSetDataSource
    {
        bool IsDeliverable { get; }
        bool CanBuyAll { get; }
        bool OnCooldown { get; }
        bool IsExpired { get; }
        bool IsOrderSetReady { get; }
        int BuyAllFavorCost { get; }
        long TimeLeft { get; }
        long CooldownTimeLeft { get; }
        string TimerLabel { get; }
        int RewardQuantity { get; }
        int FavorCostToSpeedUpCooldown { get; }
        bool ShouldShowCooldownOverlay { get; }
        bool ShouldShowTimerContainer { get; }

        void HandleCooldownComplete();
        void HandleExpireComplete();
        void ClosePressed();
        void ShowPrizes();
        void BuyAll();
        void SendRemainingOrders();
        void RefreshOrders();
        void ShowInfo();
        void SpeedUpCooldown();
        void PresentItemCollectionView();
    }
}
