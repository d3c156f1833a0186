namespace Belsavel.RewardedVideoAds
{

	public class RewardedVideoAdsUserViewsFactory
	{
		private static IRewardedVideoAdsUserViews _rewardedVideoAdsUserViews;
		private static IRewardedVideoAdsUserViews _defaultRewardedVideoAdsUserViews;

		/// <summary>
		/// Returns the registered user views, or else a lazily created shared null one. It never
		/// returns null.
		/// </summary>
		public static IRewardedVideoAdsUserViews GetRewardedVideoAdsUserViews ()
		{
            if(_rewardedVideoAdsUserViews == null)
            {
                return GetDefaultRewardedVideoAdsUserViews();
            }

            return _rewardedVideoAdsUserViews;
		}

        private static IRewardedVideoAdsUserViews GetDefaultRewardedVideoAdsUserViews ()
		{
            if(_defaultRewardedVideoAdsUserViews == null)
            {
                _defaultRewardedVideoAdsUserViews = new NullRewardedVideoAdsUserViews();
            }

            return _defaultRewardedVideoAdsUserViews;
		}

		/// <summary>
		/// Passing null makes the getter return the null default again.
		/// </summary>
		public static void SetRewardedVideoAdsUserViews (IRewardedVideoAdsUserViews rewardedVideoAdsUserViews)
		{
			_rewardedVideoAdsUserViews = rewardedVideoAdsUserViews;
		}

	}

}
