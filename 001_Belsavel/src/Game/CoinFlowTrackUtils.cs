using System.Collections.Generic;
using Belsavel.JalneLio;
using Belsavel.Quests;

namespace Belsavel.Game {
    /// <summary>
    /// Logs coins gained and spent, with their source. Most sources log their own flow; the
    /// listeners log the coins that completed quests give.
    /// </summary>
    public static class CoinFlowTrackUtils {
        public static void InitListeners() {
            // The listeners are kept in a set, so a second call adds nothing.
            QuestManager.OnQuestComplete += LogQuestReward;
        }

        /// <summary>
        /// Does nothing when no coin flow tracker is registered.
        /// </summary>
        public static void LogCoinflow(bool gained, string source, List<int> itemIds, List<int> targetItemIds, string category, int quantity, int coins) {
            CoinFlowTrackData data = S8Logger.Instance.GetTrackDataWithCategory<CoinFlowTrackData>(CoinFlowTracker.CAT_COIN_FLOWS);
            if (data == null) {
                return;
            }

            data.Gained = gained;
            data.Source = source;
            data.ItemIds = itemIds;
            data.TargetItemIds = targetItemIds;
            data.Category = category;
            data.Quantity = quantity;
            data.Coins = coins;
            data.Send();
        }

        private static void LogQuestReward(IQuest quest) {
            int coins = quest.GetData().rewardCash;
            if (coins > 0) {
                LogCoinflow(true, "QuestComplete", null, null, string.Empty, 0, coins);
            }
        }
    }
}
