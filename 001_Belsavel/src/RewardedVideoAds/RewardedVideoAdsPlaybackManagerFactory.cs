/*
 * Holds the active rewarded video playback manager in static state. When none is set, or null was
 * set, GetRewardedVideoAdsPlaybackManager returns one NullRewardedVideoAdsPlaybackManager, built
 * on first use and reused afterwards, which never reports a video as available.
 */
using UnityEngine;

namespace Belsavel.RewardedVideoAds
{

	public class RewardedVideoAdsPlaybackManagerFactory
	{
		private static IRewardedVideoAdsPlaybackManager _rewardedVideoAdsPlaybackManager;
		private static IRewardedVideoAdsPlaybackManager _defaultRewardedVideoAdsPlaybackManager;
        
		public static IRewardedVideoAdsPlaybackManager GetRewardedVideoAdsPlaybackManager ()
		{
            if(_rewardedVideoAdsPlaybackManager == null)
            {
                return GetDefaultRewardedVideoAdsPlaybackManager();
            }

            return _rewardedVideoAdsPlaybackManager;
		}

        private static IRewardedVideoAdsPlaybackManager GetDefaultRewardedVideoAdsPlaybackManager ()
		{
            if(_defaultRewardedVideoAdsPlaybackManager == null)
            {
                _defaultRewardedVideoAdsPlaybackManager = new NullRewardedVideoAdsPlaybackManager();
            }

            return _defaultRewardedVideoAdsPlaybackManager;
		}
		
		/// <summary>
		/// Replaces any earlier registration, so the last call wins.
		/// </summary>
		public static void SetRewardedVideoAdsPlaybackManager (IRewardedVideoAdsPlaybackManager rewardedVideoAdsPlaybackManager)
		{
			_rewardedVideoAdsPlaybackManager = rewardedVideoAdsPlaybackManager;
		}

	}

}
