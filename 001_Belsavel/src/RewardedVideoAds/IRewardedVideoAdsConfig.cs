/*
 * Rewarded video ad settings for one user: app id, security token, user id, bucket and condition
 * group, limiter entries, and an event raised on update. Callers can check a placement, grant its
 * rewards through a supplied granter, and read the next reward entry.
 */
using System.Collections.Generic;

namespace Belsavel.RewardedVideoAds
{
	public interface IRewardedVideoAdsConfig
	{
		Belsavel.Core.S8Event ConfigUpdated { get; set; }

		string AppId { get; }

		string SecurityToken { get; }

		string UserId { get; }

		int BucketId { get; }

		int ConditionGroupId { get; }

		List<RewardedVideoAdsLimiterMessage> Limiter { get; }

		int MaxInterval();
		bool IsPlacementAvailable(RewardedVideoAdsPlacement placement);
		void GrantRewardsForPlacement(RewardedVideoAdsPlacement placement,
		                              IRewardedVideoAdsRewardsGranter granter);

		RewardedVideoAdsRewardSequenceEntryMessage NextReward(RewardedVideoAdsPlacement placement);
	}
}
