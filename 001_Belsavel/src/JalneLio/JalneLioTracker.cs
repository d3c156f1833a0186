using System;
using System.Collections.Generic;

namespace Belsavel.JalneLio
{
	public abstract class JalneLioTrackData
	{
		protected JalneLioTrackData()
		{

		}

		// the tracker that created this track data
		public JalneLioTracker Tracker { get; set; }
		
		/// <summary>
		/// When Tracker is null, Send does nothing.
		/// </summary>
		public void Send()
		{
			if (Tracker != null)
			{
				Tracker.LogWithTrackData(this);
			}
		}
	}

	public abstract class JalneLioTracker
	{
		// this is the category associated with this tracker class.
		//
		// if this is null, nothing will be sent!
		public Category category;
		
		// this is a list of the keys associated with this log
		public abstract List<string> SchemaKeyArray{get;}

		/// <summary>
		/// determine whether to use the standard trackingID which only
		/// includes userid, appid, appversion, etc, or to use the extended
		/// log tracking.  
		/// </summary>
		public abstract bool UseExtendedTrackId { get; }

		public abstract Type TrackDataClass{ get; }
		
		/// <summary>
		/// This needs to create an instance of the JalneLioTrackData and fill objects with default values.
		/// The caller will fill it out.
		/// </summary>
		public T CreateTrackData<T>() where T : JalneLioTrackData
		{
			// This throws InvalidCastException if T is not assignable from TrackDataClass.
			var track = (T)Activator.CreateInstance(TrackDataClass);
			track.Tracker = this;
			return track;
		}

		/// <summary>
		/// This constructs the JalneLio compliant string array given an instance of the track data.
		/// </summary>
		public abstract List<string> ConstructArrayWithTrackData(JalneLioTrackData trackData);

		protected JalneLioTracker()
		{

		}

		/// <summary>
		/// A category that was never registered counts as disabled, and so does one whose priority
		/// filters out info.
		/// </summary>
		protected bool IsTrackingEnabled()
		{
			if (category == null)
			{
				return false;
			}

			return category.IsInfoEnabled;
		}

		protected void SendLog(List<string> logs)
		{
			if (category == null)
			{
				return;
			}

			// The native message is freed right after sending, so SendInfo must not keep the
			// pointer.
			IntPtr logMessage = S8Logger.Instance.GetLogMessage(logs, 
			                                                    category.SchemaMd5, 
			                                                    category.UsesExtendedInfo);
			category.SendInfo(logMessage);
			S8Logger.Instance.DeleteMessage(logMessage);
		}

		/// <summary>
		/// Logs the with track data.
		/// </summary>
		/// <param name="trackingObject">Track object.</param>
		public void LogWithTrackData(JalneLioTrackData trackingObject)
		{
			// The priority is checked before the value array is built, so disabled categories cost
			// nothing to build.
			if (this.IsTrackingEnabled())
			{
				this.SendLog(this.ConstructArrayWithTrackData(trackingObject));
			}
		}
	}
}
