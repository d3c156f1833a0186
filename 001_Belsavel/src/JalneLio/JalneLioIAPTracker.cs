using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Currency;

namespace Belsavel.JalneLio
{
	/// <summary>
	/// note that IAP "trackdata" is NOT part of the IAP tracker
	/// this provides lots of features for tracking IAP flows.
	/// </summary>
	public class JalneLioIAPTrackData : JalneLioTrackData
	{
		/// <summary>
		/// Gold is the default currency, so a track sent without setting CurrencyType still reports
		/// a currency.
		/// </summary>
		public JalneLioIAPTrackData()
		{
			CurrencyType = Belsavel.Currency.CurrencyType.Gold.ToString();
		}

		public string Channel { get; set; }
		public string ChannelContext { get; set; }

		public string ViewName { get; set;}
		public string Action { get; set;}
		public string Status { get; set;}

		public string ViewDetail { get; set; }

		// csv list of surfaced packages
		public List<string> PackagesSurfaced { get; set; }

		public int ItemId { get; set; }
		public string PackageName { get; set; }

		public int CurrencyCost { get; set;} 
		public string CurrencyType { get; set;}

		public string ErrorInfo { get; set; }
		public bool IsFunnelStart{get;set;}

		public int TargetItemId{get;set;}

		public string Revenue { get; set; }
	}

	/// <summary>
	/// The tracker tracksactual IAP actions user has done
	/// it's a funnel, and some events (e.g. Viewed) are expected 
	/// to be repeated; the IsFunnelStart flag is important.
	/// </summary>
	public class JalneLioIAPTracker : JalneLioTracker
	{
		private const string IAP_TRACKER_META_INFO = "S8IAPTrackerMetaInfo";
		private const string IAP_CHANNEL_KEY = "LastChannel";
		private const string IAP_CHANNEL_CONTEXT_KEY = "LastChannelContext";

		public JalneLioIAPTracker()
		{
		}
		
		/// <summary>
		/// This is a funnel, so a single "channelname" can be used.
		/// exposures/rerenders as well as sendPurchase can come from the same
		/// channel.
		/// 
		/// channelname is the trigger point (e.g. where they entered the funnel)
		/// channelcontext can be used to reinforce this. (e.g. channelname=PaymentDecline, context=PurchaseNow)
		/// </summary>
		public static void TrackPageView(string viewName, string channelName = null, string action = null)
		{
			// this will track a page view
			JalneLioIAPTrackData track  = S8Logger.Instance.GetTrackDataWithCategory<JalneLioIAPTrackData>(S8Logger.CAT_IAP);
			// Null means no tracker is registered for CAT_IAP, and the event is dropped without an
			// error.
			if (track == null)
			{
				return;
			}
			track.ViewName = viewName;
			track.Action = action ?? "Viewed";
			// Page views mark the funnel start; repeated views of the same funnel each send their
			// own row.
			track.IsFunnelStart = true;

			// An empty string rather than null overwrites the channel the tracker kept from an
			// earlier event.
			track.Channel = channelName ?? string.Empty;

			track.Send();
		}
		
		/// <summary>
		/// If the purchase was successful, callers should be sure to set success to TRUE and set the the itemId.
		/// </summary>
		public static void TrackPurchase(string viewName, ICurrencyCost cost, bool success, int itemId = 0)
		{
			// GetSingularCurrencyAmount is called twice; the amount is truncated to int, so 9.9
			// becomes 9.
			var amount = (int)cost.GetSingularCurrencyAmount().Amount;
			var currencyName = cost.GetSingularCurrencyAmount().GetCurrencyName();
			TrackPurchase(viewName, amount, currencyName, success, itemId);
		}
		
		/// <summary>
		/// Most callers should use the ICurrencyCost version above. However, we have some clients that want to track
		/// branch.io payments that don't have a currency cost.
		/// </summary>
		public static void TrackPurchase(string viewName, int costAmount, string costCurrencyName, bool success, int itemId = 0)
		{
			JalneLioIAPTrackData track  = S8Logger.Instance.GetTrackDataWithCategory<JalneLioIAPTrackData>(S8Logger.CAT_IAP);
			if (track == null)
			{
				return;
			}
			track.ViewName = viewName;
			track.Action = "BuyClicked";
			track.IsFunnelStart = false;

			track.CurrencyCost = costAmount;
			track.CurrencyType = costCurrencyName;

			// Status is only ever "Success" or "Failed" for purchases and stays null on page
			// views.
			track.Status = success == false ? "Failed" : "Success";

			track.ItemId = itemId;

			track.Send();
		}

		public static void TrackFavorPurchase(string viewName, string productId,
		                                      List<string> surfacedPackages,
		                                      int costAmount, string costCurrencyName, 
		                                      bool success, int itemId = 0)
		{
			JalneLioIAPTrackData track  = S8Logger.Instance.GetTrackDataWithCategory<JalneLioIAPTrackData>(S8Logger.CAT_IAP);
			if (track == null)
			{
				return;
			}
			track.ViewName = viewName;
			track.Action = "BuyClicked";
			track.IsFunnelStart = false;

			track.CurrencyCost = costAmount;
			track.CurrencyType = costCurrencyName;

			track.Status = success == false ? "Failed" : "Success";
			track.PackageName = productId;
			track.PackagesSurfaced = surfacedPackages;

			track.ItemId = itemId;

			track.Send();
		}

		
		public string Channel { get; set; }
		public string ChannelContext{get;set;}

		/// <summary>
		/// CreateTrackData instantiates this type, so it must match the type callers pass to
		/// GetTrackDataWithCategory.
		/// </summary>
		public override Type TrackDataClass
		{
			get { return typeof(JalneLioIAPTrackData); }
		}

		/// <summary>
		/// The order must match ConstructArrayWithTrackData value for value. The keys are hashed
		/// into the schema MD5, so renaming or reordering one changes the schema.
		/// </summary>
		public override List<string> SchemaKeyArray
		{
			get
			{
				List<string> tmpArr = new List<string>();
				tmpArr.Add("Channel");
				tmpArr.Add("ChannelContext");
				tmpArr.Add("ViewName");
				tmpArr.Add("Action");
				tmpArr.Add("Status");
				tmpArr.Add("ViewDetail");
				tmpArr.Add("PackagesSurfaced");
				tmpArr.Add("ItemId");
				tmpArr.Add("PackageName");
				tmpArr.Add("CurrencyCost");
				tmpArr.Add("CurrencyBalance");
				tmpArr.Add("CurrencyType");
				tmpArr.Add("ErrorInfo");
				tmpArr.Add("IsFunnelStart");
				tmpArr.Add("TargetItemId");
				tmpArr.Add("Revenue");
				return tmpArr;
			}
		}

		public override bool UseExtendedTrackId
		{
			get { return true; }
		}

		public override List<string> ConstructArrayWithTrackData(JalneLioTrackData trackingData)
		{
			// This throws InvalidCastException if the track data came from another tracker.
			JalneLioIAPTrackData track = (JalneLioIAPTrackData)trackingData;

			// Channel and context persist on the tracker across events. A null on the track keeps
			// the last known value, so later funnel steps inherit the channel that started the
			// funnel.
			if (track.Channel != null)
			{
				Channel = track.Channel;
			}
			if (track.ChannelContext != null)
			{
				ChannelContext = track.ChannelContext;
			}

			// Booleans go out as "0" or "1".
			string funnelStart = (track.IsFunnelStart == false) ? "0" : "1";

			string surfacedPackagesCSV = null;
			if (track.PackagesSurfaced != null)
			{
				var packagesSurfacedStrArr = track.PackagesSurfaced.ToArray();
				surfacedPackagesCSV = string.Join(",", packagesSurfacedStrArr);
			}

			// A null Channel means no funnel start was ever tracked; the row still goes out with
			// an empty channel.
			var channel = Channel;
			if (channel == null)
			{
				channel = string.Empty;
				UnityEngine.Debug.Log("Channel was not set. A funnel is missing!");
			}


			// There are sixteen values, one for each key in SchemaKeyArray and in the same order.
			// The balance slot is empty until user info is available.
			List<string> schemaArr = new List<string>()
				{
					channel,
					ChannelContext ?? string.Empty,
					track.ViewName ?? string.Empty,
					track.Action ?? string.Empty,
					track.Status ?? string.Empty,
					track.ViewDetail ?? string.Empty,
					string.IsNullOrEmpty(surfacedPackagesCSV) ? string.Empty : surfacedPackagesCSV,
					track.ItemId.ToString(),
					track.PackageName ?? string.Empty,
					track.CurrencyCost.ToString(),
					!UserInfo.IsAvailable() ? string.Empty : Belsavel.Currency.LegacyCurrencyManagerFactory.GetCurrencyManager().CurrencyAmount(Belsavel.Currency.CurrencyType.Gold).ToString(),
					track.CurrencyType,
					track.ErrorInfo ?? string.Empty,
					funnelStart,
					track.TargetItemId.ToString(),
          			track.Revenue
				};
			return schemaArr;
		}

	}
}
