/*
 * Plays rewarded videos; the bool result comes from the DidPlayVideo event or, with
 * PlayVideoWithDelegate, the delegate.
 */
namespace Belsavel.RewardedVideoAds
{
	public interface IRewardedVideoAdsPlaybackManager
	{
		Belsavel.Core.S8Event<bool> DidPlayVideo { get; set; }
		bool SdkFailed { get; }

		bool IsVideoAvailableForPlacement(RewardedVideoAdsPlacement placement);
		void PlayVideo();
		void PlayVideoWithDelegate(IRewardedVideoAdsPlaybackManagerDelegate delegate_);
	}
}
