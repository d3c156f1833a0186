/*
 * Defines the tracking payload for rewarded video ad funnel events and the tracker that turns it
 * into strings. The public LogRewardedVideoAds overloads fill unused fields with null, 0 or false.
 * They all end in the private overload, which gets a track data object for kCatRewardedVideoAds
 * from S8Logger, fills every field and sends it. ConstructArrayWithTrackData emits values in the
 * same order as SchemaKeyArray lists keys, so the two lists must change together.
 */
using Belsavel.JalneLio;

using System;
using System.Collections.Generic;

namespace Belsavel.RewardedVideoAds
{
    /// <summary>
    /// Plain property bag; every field is sent, with null strings sent as empty strings.
    /// </summary>
    public class JalneLioRewardedVideoAdsTrackData : JalneLioTrackData
    {
        public JalneLioRewardedVideoAdsTrackData ()
        {
        }

        public string ChannelName { get; set; }
        public int FunnelStep { get; set; }
        public string ViewName { get; set; }        
        public string Action { get; set; }
        public string IncentiveType { get; set; }
        public int IncentiveItemId { get; set; }
        public int IncentiveAmount { get; set; }
        public int IncentiveLootId { get; set; }
        public bool WatchAgain { get; set; }
    }

    //
    // Aggregation of sponsorpay trakcing
    //
    public class JalneLioRewardedVideoAdsTracker : JalneLioTracker
    {
        /// <summary>
        /// Category key passed to S8Logger to obtain track data for this tracker.
        /// </summary>
        public const string kCatRewardedVideoAds = "com.belsavel.prod.rewardedVideoAdsV3";

        /// <summary>
        /// Built on the first read of SchemaKeyArray and reused afterwards.
        /// </summary>
        List<string> _schemaArray;
        
        public JalneLioRewardedVideoAdsTracker () {}

        /// <summary>
        /// Payload type this tracker works with; ConstructArrayWithTrackData casts to it.
        /// </summary>
        public override Type TrackDataClass
        {
            get { return typeof(JalneLioRewardedVideoAdsTrackData); }
        }
        
        public override List<string> SchemaKeyArray
        {
            get
            {
                if (_schemaArray == null) 
                {
                    // Key order must match the value order in ConstructArrayWithTrackData,
                    // position by position.
                    _schemaArray = new List<string>() {"ChannelName", "FunnelStep", "ViewName", "Action", "IncentiveType", "IncentiveItemId", "IncentiveAmount", "IncentiveLootId", "watchAgain"};
                }
                return _schemaArray;
            }
        }

        public override Boolean UseExtendedTrackId
        {
            get { return true; }
        }

        public override List<string> ConstructArrayWithTrackData(JalneLioTrackData trackingData)
        {
            // Direct cast, so any other JalneLioTrackData subtype throws InvalidCastException.
            JalneLioRewardedVideoAdsTrackData trackerData = (JalneLioRewardedVideoAdsTrackData)trackingData;

            // Null strings become empty strings; WatchAgain is written as True or False by
            // bool.ToString.
            List<string> dataArray =
                new List<string>
                    {
                        trackerData.ChannelName ?? string.Empty,
                        trackerData.FunnelStep.ToString(), 
                        trackerData.ViewName ?? string.Empty, 
                        trackerData.Action ?? string.Empty,
                        trackerData.IncentiveType ?? string.Empty, 
                        trackerData.IncentiveItemId.ToString(),
                        trackerData.IncentiveAmount.ToString(),
                        trackerData.IncentiveLootId.ToString(),
                        trackerData.WatchAgain.ToString()
                    };

            return dataArray;
        }
                
        public static void LogRewardedVideoAds(int funnelStep, string action)
        {
            // Funnel-only event: channel and incentive type null, ids and amounts 0, watchAgain
            // false; routed through the eight-argument overload.
            JalneLioRewardedVideoAdsTracker.LogRewardedVideoAds(null, funnelStep, action, null, 0, 0 , 0, false);
        }

        public static void LogRewardedVideoAds(int funnelStep, string action, string channelName, string viewName, bool watchAgain)
        {
            // View-level event carrying channel, view name and watchAgain, with incentive fields
            // left null or 0.
            JalneLioRewardedVideoAdsTracker.LogRewardedVideoAds(channelName, funnelStep, action, viewName, null, 0, 0, 0, watchAgain);
        }

        public static void LogRewardedVideoAds(int funnelStep, string action, string incentiveType, int incentiveItemId, int incentiveAmount, int incentiveLootId)
        {
            // Incentive event with no channel or view name.
            JalneLioRewardedVideoAdsTracker.LogRewardedVideoAds(null, funnelStep, action, incentiveType, incentiveItemId, incentiveAmount, incentiveLootId, false);
        }

        public static void LogRewardedVideoAds(string channelName, int funnelStep, string action, string incentiveType, int incentiveItemId, int incentiveAmount, int incentiveLootId, bool watchAgain)
        {
            // Passes null as viewName; only the five-argument overload supplies one.
            JalneLioRewardedVideoAdsTracker.LogRewardedVideoAds(channelName, funnelStep, action, null, incentiveType, incentiveItemId, incentiveAmount, incentiveLootId, watchAgain);
        }

        private static void LogRewardedVideoAds(string channelName, int funnelStep, string action, string viewName, string incentiveType, int incentiveItemId, int incentiveAmount, int incentiveLootId, bool watchAgain)
        {
            JalneLioRewardedVideoAdsTrackData trackData = S8Logger.Instance.GetTrackDataWithCategory<JalneLioRewardedVideoAdsTrackData>(kCatRewardedVideoAds);
            // Nothing is logged when the logger returns no track data for this category.
            if (trackData == null)
            {
                return;
            }

            trackData.ChannelName = channelName;
            trackData.FunnelStep = funnelStep;
            trackData.ViewName = viewName;
            trackData.Action = action;
            trackData.IncentiveType = incentiveType;
            trackData.IncentiveItemId = incentiveItemId;
            trackData.IncentiveAmount = incentiveAmount;
            trackData.IncentiveLootId = incentiveLootId;
            trackData.WatchAgain = watchAgain;

            trackData.Send();
        }
    }
}
