/*
 * Defines the tutorial event record and the tracker that turns it into a log row of three values.
 * TrackDataClass lets the base CreateTrackData build a JalneLioTutorialTrackData, and calling Send
 * on that data goes back through LogWithTrackData to ConstructArrayWithTrackData.
 */
using System;
using System.Collections.Generic;



namespace Belsavel.JalneLio
{
	public class JalneLioTutorialTrackData : JalneLioTrackData
	{
		public JalneLioTutorialTrackData()
		{
		}

		public int TutorialId{get;set;}
		public int StepId{get;set;}
		public string Action{get;set;}
	}

	public class JalneLioTutorialTracker : JalneLioTracker
	{
		public const string CAT_TUTORIAL = "com.belsavel.prod.tutorial";

		public JalneLioTutorialTracker()
		{
		}
		

		public override Type TrackDataClass
		{
			get { return typeof(JalneLioTutorialTrackData); }
		}

		public override List<string> SchemaKeyArray
		{
			get
			{
				List<string> tmpArr = new List<string>();
				tmpArr.Add("TutorialId");
				tmpArr.Add("StepId");
				tmpArr.Add("Action");
				return tmpArr;
			}
		}

		public override bool UseExtendedTrackId
		{
			get { return true; }
		}
		
		
		public override List<string> ConstructArrayWithTrackData(JalneLioTrackData trackingData)
		{
			JalneLioTutorialTrackData track = (JalneLioTutorialTrackData)trackingData;

			// Keep these values in SchemaKeyArray order, because the registered schema hash is
			// built from those keys. A null Action is sent as an empty string.
			List<string> arr = new List<string>(new string[]
				{
					track.TutorialId.ToString(),
					track.StepId.ToString(),
					track.Action != null ? track.Action : string.Empty
				});
			return arr;

		}
	}


}
