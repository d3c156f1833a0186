/*
 * Fallback user-views store that logs a setup hint on every call. It reports no per-sequence views
 * (null) and zero seconds until the next video, and drops seen timestamps. The zero wait lets
 * EditorRewardedAdsPlaybackManager treat a video as available.
 */
using UnityEngine;

namespace Belsavel.RewardedVideoAds
{
	public class NullRewardedVideoAdsUserViews : IRewardedVideoAdsUserViews
	{
		public NullRewardedVideoAdsUserViews ()
		{
		}
        
		public UserRewardedVideoAdsRewardSequenceDataMessage UserViewsForSequence (int sequenceId)
		{
			AssertConfigNotSet();
			return null;
		}
        
		public int SecondsUntilNextVideo ()
		{
			AssertConfigNotSet();
			return 0;
		}
        
		public void AddSeenVideoTimestamp (int time)
		{
			AssertConfigNotSet();
		}
        
		private void AssertConfigNotSet()
		{
			Debug.Log("RewardedVideoAdsUserViews not set. Please use either the shared RewardedVideoAdsUserViews or an AppRewardedVideoAdsUserViews that calls RewardedVideoAdsUserViewsFactory::SetRewardedVideoAdsUserViews");
		}
	}
}
