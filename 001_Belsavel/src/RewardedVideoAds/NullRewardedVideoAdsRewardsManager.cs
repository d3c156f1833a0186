/*
 * Fallback rewards manager that RewardedVideoAdsRewardsManagerFactory returns for reward types
 * with no registered manager. CanGrantReward logs a setup hint and refuses, which makes such
 * placements unavailable in RewardedVideoAdsConfig.IsPlacementAvailable.
 */
using UnityEngine;

namespace Belsavel.RewardedVideoAds
{

    public class NullRewardedVideoAdsRewardsManager : IRewardedVideoAdsRewardsManager
    {
        private static NullRewardedVideoAdsRewardsManager _instance;
        /// <summary>
        /// Created on first access and reused afterwards; the public constructor still allows
        /// separate instances.
        /// </summary>
        public static NullRewardedVideoAdsRewardsManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new NullRewardedVideoAdsRewardsManager();
                }
                return _instance;
            }
        }

        public NullRewardedVideoAdsRewardsManager()
        {

        }

        public bool CanGrantReward(RewardedVideoAdsRewardSequenceEntryMessage sequenceEntry)
        {
            AssertConfigNotSet();
            return false;
        }

        private void AssertConfigNotSet()
        {
            Debug.Log("RewardedVideoAdsRewardsManager not set. Please use either the shared RewardedVideoAdsRewardsManager or an AppRewardedVideoAdsRewardsManager that calls RewardedVideoAdsRewardsManagerFactory::SetDefaultRewardedVideoAdsRewardsManager");
        }
    }

}
