/*
 * Places in the game where a rewarded video can be offered. Values are explicit and run
 * consecutively from 0 to 9, and None is zero, so an unset placement defaults to None.
 */
namespace Belsavel.RewardedVideoAds
{
	public enum RewardedVideoAdsPlacement
	{
		RewardedVideoAdsPlacementNone = 0,
		RewardedVideoAdsPlacementHUD = 1,
		RewardedVideoAdsPlacementTimerSpeedup = 2,
		RewardedVideoAdsPlacementLevelSelect = 3,
		RewardedVideoAdsPlacementLevelComplete = 4,
		RewardedVideoAdsPlacementFreeDart = 5,
		RewardedVideoAdsPlacementCallHotAirBalloon = 6,
		RewardedVideoAdsPlacementDailyBonus = 7,
		RewardedVideoAdsPlacementGameLobbyHUD = 8,
		RewardedVideoAdsPlacementSpin = 9,
	}
}
