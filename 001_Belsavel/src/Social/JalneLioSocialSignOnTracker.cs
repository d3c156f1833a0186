/*
 * Records social sign-on steps as tracking events. TrackSocialSignOnEvent gets a
 * SocialSignOnTrackData for the sign-on category from S8Logger, fills in its five fields and sends
 * it. The tracker then turns that data into a row of values laid out as SchemaKeyArray names them.
 */
using System;
using System.Collections.Generic;
using Belsavel.JalneLio;

namespace Belsavel.Social
{
    /// <summary>
    /// One step of signing on to a social platform: whether it succeeded, in which flow and on
    /// which network, the step and what happened.
    /// </summary>
    public class SocialSignOnTrackData : JalneLioTrackData
    {
        public bool Success { get; set; }
        public string Flow { get; set; }
        public string Network { get; set; }
        public string Step { get; set; }
        public string Detail { get; set; }
    }

    public class JalneLioSocialSignOnTracker : JalneLioTracker
    {
        public const string CAT_SOCIAL_SIGN_ON = "com.belsavel.prod.social_sign_on";

        /// <summary>
        /// Does nothing when the tracker is not registered.
        /// </summary>
        public static void TrackSocialSignOnEvent(bool success, string flow, string network, string step, string detail)
        {
            SocialSignOnTrackData data = S8Logger.Instance.GetTrackDataWithCategory<SocialSignOnTrackData>(CAT_SOCIAL_SIGN_ON);
            if (data == null)
            {
                return;
            }
            data.Success = success;
            data.Flow = flow;
            data.Network = network;
            data.Step = step;
            data.Detail = detail;
            data.Send();
        }

        public override Type TrackDataClass
        {
            get { return typeof(SocialSignOnTrackData); }
        }

        public override bool UseExtendedTrackId
        {
            get { return true; }
        }

        public override List<string> SchemaKeyArray
        {
            // The column names, in the same order as the values ConstructArrayWithTrackData
            // returns; Success fills the "Status" column.
            get { return new List<string> { "Status", "Flow", "Network", "Step", "Detail" }; }
        }

        public override List<string> ConstructArrayWithTrackData(JalneLioTrackData trackingData)
        {
            // The direct cast throws an InvalidCastException for any data that is not a
            // SocialSignOnTrackData.
            var data = (SocialSignOnTrackData)trackingData;
            // Nulls become empty strings, so every row holds five values: for example, success
            // false, flow "login" and the rest null give "Failed", "login", "", "", "".
            return new List<string>
            {
                data.Success ? "Success" : "Failed",
                data.Flow ?? string.Empty,
                data.Network ?? string.Empty,
                data.Step ?? string.Empty,
                data.Detail ?? string.Empty
            };
        }
    }
}
