/*
 * Answers whether the reward of a given sequence entry can be granted.
 */
namespace Belsavel.RewardedVideoAds
{
	public interface IRewardedVideoAdsRewardsManager
	{
		bool CanGrantReward(RewardedVideoAdsRewardSequenceEntryMessage sequenceEntry);
	}
}
