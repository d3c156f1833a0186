/*
 * Grants one sequence entry's rewards, given the user's view data for that sequence, the placement
 * and bucket.
 */
namespace Belsavel.RewardedVideoAds
{
	public interface IRewardedVideoAdsRewardsGranter
	{
		void GrantRewards(RewardedVideoAdsRewardSequenceEntryMessage sequenceEntry,
		                  UserRewardedVideoAdsRewardSequenceDataMessage userViews,
		                  RewardedVideoAdsPlacement placement,
		                  int bucketId);
	}
}
