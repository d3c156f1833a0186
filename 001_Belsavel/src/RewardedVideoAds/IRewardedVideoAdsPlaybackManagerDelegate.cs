/*
 * Receives one bool reporting whether a rewarded video played.
 */
namespace Belsavel.RewardedVideoAds
{
	public interface IRewardedVideoAdsPlaybackManagerDelegate
	{
		void DidPlayVideo(bool result);
	}
}
