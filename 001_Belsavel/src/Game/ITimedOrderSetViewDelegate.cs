/*
 * Drives a timed order set: state queries, completing one order by string key or the whole set,
 * with or without favor, full and missing favor costs, current and unfulfilled order lists, loot
 * rewards and icons, refresh and re-request, schedule index, reward animation and refresh time,
 * plus a settable first-after-refresh flag.
 */
using Belsavel.Game.Items;
using Belsavel.Rewards;
using System;
using System.Collections.Generic;

namespace Belsavel.Game
{
    public interface ITimedOrderSetViewDelegate
    {
        bool IsOrderSetFulfilled();
        bool IsReadyToDeliver();
        bool IsOnCooldown();
        bool CompleteOrder(string key);
        bool CompleteOrderSet();
        bool CompleteOrderWithFavor(string key);
        bool CompleteOrdersetWithFavor();
        int GetMissingFavorSpeedupCostForOrder(string key);
        int GetMissingFavorSpeedupCostForOrderSet();
        int GetFavorSpeedupCostForOrder(string key);
        int GetFavorSpeedupCostForOrderSet();
        List<IAppTimedOrder> GetCurrentOrders();
        List<IAppTimedOrder> GetUnfulfilledOrders();
        bool IsOrderSetReady();
        bool IsExpired();
        long TimeLeft();
        long CooldownTimeLeft();
        List<IReward> GetLootRewards();
        List<string> GetLootRewardIcons();
        int GetFavorSpeedupCostRefreshOrderset();
        bool RefreshOrderSet();
        bool RequestNewTimedOrderSetIfNecessary();
        int GetScheduleIndex();
        void TriggerRewardAnimation();
        int GetRefreshTime();

        bool IsFirstTimeAfterTimerRefresh { get; set; }

        /// <summary>
        /// Attach and detach both take an Action, so a caller can detach by passing back the
        /// instance it attached.
        /// </summary>
        void AttachOrderSetRefreshedEvent(Action callback);
        void DetachOrderSetRefreshedEvent(Action callback);
    }
}
