/*
 * Fallback config returned by RewardedVideoAdsConfigFactory when no real config has been
 * registered. Its properties are plain settable values that start as empty lists, a fresh event,
 * null strings and zeros. Every query method logs a setup hint through Debug.Log and answers 0,
 * false or null, so no placement is ever available and no reward is granted.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.RewardedVideoAds
{
	public class NullRewardedVideoAdsConfig : IRewardedVideoAdsConfig
	{
		public NullRewardedVideoAdsConfig ()
		{
            Limiter = new List<RewardedVideoAdsLimiterMessage>();
            SeenVideoTimestamps = new List<int>();
            ConfigUpdated = new S8Event();
        }
        
        public S8Event ConfigUpdated { get; set; }

        public string AppId { get; set; }

		public string SecurityToken { get; set; }
        
		public string UserId { get; set; }
		
		public int BucketId { get; set; }
		
		public List<int> SeenVideoTimestamps { get; set; }
		
		public int ConditionGroupId { get; set; }
		
		public List<RewardedVideoAdsLimiterMessage> Limiter { get; set; }
		
		public int MaxInterval ()
		{
			AssertConfigNotSet();
			return 0;
		}

		public bool IsPlacementAvailable (RewardedVideoAdsPlacement placement)
		{
			AssertConfigNotSet();
			return false;
		}

		public void GrantRewardsForPlacement (RewardedVideoAdsPlacement placement, IRewardedVideoAdsRewardsGranter granter)
		{
			AssertConfigNotSet();
		}

		public RewardedVideoAdsRewardSequenceEntryMessage NextReward (RewardedVideoAdsPlacement placement)
		{
			AssertConfigNotSet();
			return null;
		}

        /// <summary>
        /// Only writes a log line; it neither asserts nor throws.
        /// </summary>
        private void AssertConfigNotSet()
        {
            Debug.Log("RewardedVideoAdsConfig not set. Please use either the shared RewardedVideoAdsConfig or an AppRewardedVideoAdsConfig that calls RewardedVideoAdsConfigFactory::SetRewardedVideoAdsConfig");
        }
    }
}
