/*
 * Per-user view data: records by sequence id, seconds until the next video, and int timestamps of
 * seen videos.
 */
namespace Belsavel.RewardedVideoAds
{
	public interface IRewardedVideoAdsUserViews
	{
		UserRewardedVideoAdsRewardSequenceDataMessage UserViewsForSequence(int sequenceId);
		int SecondsUntilNextVideo();
		void AddSeenVideoTimestamp(int time);
	}
}
