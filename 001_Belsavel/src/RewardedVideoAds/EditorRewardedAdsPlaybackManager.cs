/*
 * Editor playback manager that simulates a rewarded video instead of showing one. PlayVideo
 * succeeds exactly when the user-views store reports no remaining wait (SecondsUntilNextVideo of 0
 * or less). A success records the current time as a seen video, then the one-shot Delegate and the
 * DidPlayVideo event both receive the result.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.RewardedVideoAds
{
	public class EditorRewardedAdsPlaybackManager : IRewardedVideoAdsPlaybackManager
	{

		public EditorRewardedAdsPlaybackManager ()
        {
            DidPlayVideo = new S8Event<bool>();
		}
        
        public S8Event<bool> DidPlayVideo { get; set; }

		public bool SdkFailed {
			get { return false; }
		}

		public IRewardedVideoAdsPlaybackManagerDelegate Delegate { get; private set; }
		/// <summary>
		/// Availability needs both the wait check and the active config's check for the placement.
		/// </summary>
		public bool IsVideoAvailableForPlacement (RewardedVideoAdsPlacement placement)
		{
			if (!IsVideoAvailable())
			{
				return false;
			}
			
			IRewardedVideoAdsConfig config = RewardedVideoAdsConfigFactory.GetRewardedVideoAdsConfig();
			if (!config.IsPlacementAvailable(placement))
			{
				return false;
			}
			
			return true;
		}
		
		public void PlayVideo ()
		{
			NotifyDidPlayVideo(IsVideoAvailable());
		}
		
		public void PlayVideoWithDelegate (IRewardedVideoAdsPlaybackManagerDelegate delegate_)
		{
			Delegate = delegate_;
			PlayVideo();
		}

		private bool IsVideoAvailable ()
		{	
			IRewardedVideoAdsUserViews userViews = RewardedVideoAdsUserViewsFactory.GetRewardedVideoAdsUserViews();
			
			int nextVideoSeconds = userViews.SecondsUntilNextVideo();
			if (nextVideoSeconds > 0)
			{
				return false;
			}
			
			return true;
		}

		private void NotifyDidPlayVideo (bool result)
		{	
			if (result)
			{
				RewardedVideoAdsUserViewsFactory.GetRewardedVideoAdsUserViews().AddSeenVideoTimestamp((int)TimeUtils.Now);
			}
			
			if (Delegate != null)
			{	
				Delegate.DidPlayVideo(result);
				// Cleared after one notification, so a later PlayVideo without a delegate does not
				// call the previous one again.
				Delegate = null;
			}

            DidPlayVideo.Invoke(result);
		}
	}
}
