namespace Belsavel.RewardedVideoAds
{

	public class RewardedVideoAdsUserViewsFactory
	{
		private static IRewardedVideoAdsUserViews _defaultRewardedVideoAdsUserViews;

		/// <summary>
		/// Returns the shared null user views, made on first use. It never returns null.
		/// </summary>
		public static IRewardedVideoAdsUserViews GetRewardedVideoAdsUserViews ()
		{
            if(_defaultRewardedVideoAdsUserViews == null)
            {
                _defaultRewardedVideoAdsUserViews = new NullRewardedVideoAdsUserViews();
            }

            return _defaultRewardedVideoAdsUserViews;
		}

	}

}
