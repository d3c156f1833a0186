/*
 * Holds the active rewarded video ads config in static state. Until SetRewardedVideoAdsConfig
 * registers one, GetRewardedVideoAdsConfig returns a single shared NullRewardedVideoAdsConfig,
 * created the first time it is needed. RewardedVideoAdsConfig registers itself from its
 * constructor, and setting null falls back to the shared default again.
 */
using UnityEngine;

namespace Belsavel.RewardedVideoAds
{

	public class RewardedVideoAdsConfigFactory
	{
		private static IRewardedVideoAdsConfig _rewardedVideoAdsConfig;
        private static IRewardedVideoAdsConfig _defaultRewardedVideoAdsConfig;
        
		public static IRewardedVideoAdsConfig GetRewardedVideoAdsConfig ()
		{
            if(_rewardedVideoAdsConfig == null)
            {
                return GetDefaultRewardedVideoAdsConfig();
            }
            
			return _rewardedVideoAdsConfig;
		}
		
		private static IRewardedVideoAdsConfig GetDefaultRewardedVideoAdsConfig ()
		{
            if(_defaultRewardedVideoAdsConfig == null)
            {
                _defaultRewardedVideoAdsConfig = new NullRewardedVideoAdsConfig();
            }

            return _defaultRewardedVideoAdsConfig;
		}
		
		public static void SetRewardedVideoAdsConfig (IRewardedVideoAdsConfig rewardedVideoAdsConfig)
		{
			_rewardedVideoAdsConfig = rewardedVideoAdsConfig;
		}
        
	}

}
