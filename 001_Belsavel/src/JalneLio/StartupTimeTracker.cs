/*
 * Turns StartupTimeTrackData into five string columns under the startup-time category. Missing
 * text is normalised to empty strings and booleans are written in lower case.
 */
using System.Collections.Generic;
using System;

namespace Belsavel.JalneLio
{
    public class StartupTimeTracker : JalneLioTracker
    {
        /// <summary>
        /// Unlike the other categories, this is a const, so its value is compiled into the code
        /// that reads it.
        /// </summary>
        public const string CAT_STARTUP_TIME = "com.belsavel.prod.startup_time";

        public override Type TrackDataClass
        {
            get
            {
                return typeof(StartupTimeTrackData);
            }
        }

        public override List<string> SchemaKeyArray
        {
            get
            {
                List<string> keys = new List<string>();
                keys.Add("Key");
                keys.Add("LoadStep");
                keys.Add("StartupTimeMilliSec");
                keys.Add("IsFirstLaunch");
                keys.Add("TimedOut");
                return keys;
            }
        }

        public override bool UseExtendedTrackId
        {
            get
            {
                return true;
            }
        }

		public override List<string> ConstructArrayWithTrackData(JalneLioTrackData trackingData)
		{
			StartupTimeTrackData trackData = trackingData as StartupTimeTrackData;
			// A null argument, or another track data type, yields an empty list.
			if (trackData == null)
			{
				return new List<string>();
			}
			
			// Null or empty Key and LoadStep become empty strings. Booleans are written as
			// lowercase "true"/"false" rather than bool.ToString's "True"/"False"; for example,
			// IsFirstLaunch true and TimedOut false give "true" and "false".
			List<string> valueArray = new List<string> {
				string.IsNullOrEmpty(trackData.Key) ? string.Empty : trackData.Key,
				string.IsNullOrEmpty(trackData.LoadStep) ? string.Empty : trackData.LoadStep,
				trackData.StartupTimeMilliSec.ToString(),
				trackData.IsFirstLaunch == false ? "false" : "true",
				trackData.TimedOut == false ? "false" : "true"
            };
			return valueArray;
		}
	}
}
