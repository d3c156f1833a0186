/*
 * Fallback playback manager used by RewardedVideoAdsPlaybackManagerFactory before a real one is
 * set. No video is ever available, and the play and request calls do nothing, so DidPlayVideo is
 * never invoked and a passed delegate is neither stored nor called.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.RewardedVideoAds
{
    //
    //  NullRewardedVideoAdsPlaybackManager: always returns false
    //
	public class NullRewardedVideoAdsPlaybackManager : IRewardedVideoAdsPlaybackManager
    {
		public NullRewardedVideoAdsPlaybackManager ()
        {
            DidPlayVideo = new S8Event<bool>();
		}

        public S8Event<bool> DidPlayVideo { get; set; }

		public IRewardedVideoAdsPlaybackManagerDelegate Delegate { get; set; }

		public bool SdkFailed { get; set; }

		public bool IsVideoAvailableForPlacement (RewardedVideoAdsPlacement placement) 
        {
			AssertConfigNotSet();
			return false;
		}
		
		public void RequestVideo ()
		{
			AssertConfigNotSet();
		}
		
		public void PlayVideo ()
		{
			AssertConfigNotSet();
		}
		
		public void PlayVideoWithDelegate (IRewardedVideoAdsPlaybackManagerDelegate delegate_)
		{
			AssertConfigNotSet();
		}

        /// <summary>
        /// Empty, so these calls leave no log.
        /// </summary>
        private void AssertConfigNotSet()
        {
        }
    }
}
