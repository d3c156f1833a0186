/*
 * Rewards granter that ignores every grant request; passing it to GrantRewardsForPlacement gives
 * the user nothing.
 */
using UnityEngine;

namespace Belsavel.RewardedVideoAds
{

	public class NullRewardedVideoAdsRewardsGranter : IRewardedVideoAdsRewardsGranter
	{
		public NullRewardedVideoAdsRewardsGranter ()
		{
		}
		
		public void GrantRewards (RewardedVideoAdsRewardSequenceEntryMessage sequenceEntry, UserRewardedVideoAdsRewardSequenceDataMessage userViews, RewardedVideoAdsPlacement placement, int bucketId)
		{
		}
	}
}
