/*
 * Maps reward type strings to rewards managers in a static dictionary. RewardedVideoAdsConfig
 * looks up the manager for a sequence entry by its rewardType. Types that were never registered
 * get the shared NullRewardedVideoAdsRewardsManager, which refuses every reward.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Belsavel.RewardedVideoAds
{
    public class RewardedVideoAdsRewardsManagerFactory
    {
        public RewardedVideoAdsRewardsManagerFactory()
        {

        }

        public static string GEM_REWARD = "Gem";
        public static string ITEM_REWARD = "Item";
        public static string LOOT_REWARD = "Loot";
        public static string CURRENCY_REWARD = "Currency";

        /// <summary>
        /// Keys are compared as exact, case-sensitive strings against each entry's rewardType.
        /// </summary>
        private static Dictionary<string, IRewardedVideoAdsRewardsManager> _managers = new Dictionary<string, IRewardedVideoAdsRewardsManager>();

        public static IRewardedVideoAdsRewardsManager GetRewardedVideoAdsRewardsManager(RewardedVideoAdsRewardSequenceEntryMessage sequenceEntry)
        {
            if(!_managers.ContainsKey(sequenceEntry.rewardType))
            {
                return NullRewardedVideoAdsRewardsManager.Instance;
            }

            return _managers[sequenceEntry.rewardType];
        }

        public static void SetRewardedVideoAdsRewardsManager(string rewardType, IRewardedVideoAdsRewardsManager rewardedVideoAdsRewardsManager)
        {
            // Indexer assignment replaces an existing manager for the same type instead of
            // throwing as Add would.
            _managers[rewardType] = rewardedVideoAdsRewardsManager;
        }
    }
}
