using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.BundlePacks
{
	/// <summary>
	/// The "BundlePacksInfo" model: every bundle pack and the one on offer to the user, which the
	/// members below describe. Without data or an offer there is no content and no time left.
	/// </summary>
	public class BundlePacksInfo : GameContextModel<BundlePacksInfoMessage, BundlePacksInfo>
	{
		/// <summary>
		/// The user's bundle pack, null when none is on offer.
		/// </summary>
		private BundlePackMessage CurrentBundlePack
		{
			get
			{
				if (Data == null || Data.userBundlePack == null || Data.bundlePacks == null)
				{
					return null;
				}
				return Data.bundlePacks.data.GetValueOrDefault(Data.userBundlePack.bundleId);
			}
		}

		public string ProductId
		{
			get { return CurrentBundlePack != null ? CurrentBundlePack.productId : null; }
		}

		public string OldProductId
		{
			get { return DisplayInfo != null ? DisplayInfo.oldProduct : null; }
		}

		public string Title
		{
			get { return DisplayInfo != null ? DisplayInfo.title : string.Empty; }
		}

		public int DisplayedDiscount
		{
			get { return DisplayInfo != null ? DisplayInfo.discount : 0; }
		}

		public string LabelInPlaceOfTimer
		{
			get { return DisplayInfo != null ? DisplayInfo.labelInPlaceOfTimer : string.Empty; }
		}

		public List<BundlePackContentMessage> Content
		{
			get { return CurrentBundlePack != null && CurrentBundlePack.content != null ? CurrentBundlePack.content : new List<BundlePackContentMessage>(); }
		}

		public List<int> FeaturedItemIds
		{
			get { return DisplayInfo != null && DisplayInfo.featuredItemIds != null ? DisplayInfo.featuredItemIds : new List<int>(); }
		}

		/// <summary>
		/// Seconds until the user's offer ends, never below zero.
		/// </summary>
		public long TimeLeft
		{
			get
			{
				if (CurrentBundlePack == null)
				{
					return 0;
				}
				return System.Math.Max(Data.userBundlePack.endTime - TimeUtils.Now, 0);
			}
		}

		/// <summary>
		/// The timer shows unless the pack hides it, once the time left is within the countdown
		/// threshold; a threshold of zero or less shows it all the time.
		/// </summary>
		public bool ShouldShowTimer()
		{
			if (DisplayInfo == null || DisplayInfo.hideTimer)
			{
				return false;
			}
			return DisplayInfo.countdownTimerThreshold <= 0 || TimeLeft <= DisplayInfo.countdownTimerThreshold;
		}

		private BundlePackDisplayInfoMessage DisplayInfo
		{
			get { return CurrentBundlePack != null ? CurrentBundlePack.displayInfo : null; }
		}
	}
}
