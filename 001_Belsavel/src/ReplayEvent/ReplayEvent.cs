/*
 * Wraps one ReplayEventMessage received from the server and exposes its fields through
 * IReplayEvent, so the event dictionary and manager can read event data without touching the
 * message type. Each getter checks for a null message first and then returns 0, an empty string or
 * null instead of throwing. The payer buckets are the only writable member, and the setter writes
 * into the wrapped message itself, so anything else holding that message sees the change.
 */
using System.Security.AccessControl;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;

namespace Belsavel.ReplayEvent 
{
	/// <summary>
	/// Read view of one timed event; the manager tests TimeUtils.Now against StartTime and EndTime
	/// with both bounds inclusive.
	/// </summary>
	public interface IReplayEvent
    {
		int EventId { get; }
		string Name { get; }
		long StartTime { get; }
		long EndTime { get; }
		int MinLevel { get; }

		ReplayEventRewardsMessage Rewards { get; }
		ReplayEventPerformanceTiersRewardsMessage PerformanceTiersRewards { get; }
	    ReplayEventDisplayInfoMessage DisplayInfo { get; }
	    /// <summary>
	    /// The manager treats a null value here as meaning the event has no replay levels, so
	    /// IsReplayLevel returns false for every level.
	    /// </summary>
	    ReplayEventPayerBucketsMessage ReplayEventPayerBuckets { get; set; }

		int WorldMapTutorialId { get; }
		int InGameTutorialId { get; }
		int GiveFreeTokensTutorialId { get; }
    }

	public class ReplayEvent : IReplayEvent
	{
        /// <summary>
        /// The message reference is kept as passed in, so later changes to that message object show
        /// through these getters.
        /// </summary>
        private ReplayEventMessage _replayEventMessage;
		
		public ReplayEvent(ReplayEventMessage message)
		{
			_replayEventMessage = message;
		}

		public int EventId
		{
			get
			{
				if(_replayEventMessage == null)
					return 0;
				
				return _replayEventMessage.eventId;
			}
		}

		public string Name
		{
			get
			{
				if(_replayEventMessage == null)
					return string.Empty;
				
				return _replayEventMessage.name;
			}
		}

		public long StartTime
		{
			get
			{
				if(_replayEventMessage == null)
					return 0;
				
				return _replayEventMessage.startTime;
			}
		}

		public long EndTime
		{
			get
			{
				if(_replayEventMessage == null)
					return 0;
				
				return _replayEventMessage.endTime;
			}
		}

		public int MinLevel
		{
			get
			{
				if(_replayEventMessage == null)
					return 0;
				
				return _replayEventMessage.minLevel;
			}
		}

		public ReplayEventRewardsMessage Rewards
		{
			get
			{
				if(_replayEventMessage == null)
					return null;
				
				return _replayEventMessage.rewards;
			}
		}

		public ReplayEventPerformanceTiersRewardsMessage PerformanceTiersRewards
		{
			get
			{
				if(_replayEventMessage == null)
					return null;

				return _replayEventMessage.performanceTiersRewards;
			}
		}

	    public ReplayEventDisplayInfoMessage DisplayInfo
	    {
	        get
	        {
                if(_replayEventMessage == null)
                    return null;
	            
	            return _replayEventMessage.displayInfo;
	        }
	    }

		public ReplayEventPayerBucketsMessage ReplayEventPayerBuckets
		{
			get
			{
				if(_replayEventMessage == null)
					return null;
				
				return _replayEventMessage.replayEventPayerBuckets;
			}
			set
			{
				_replayEventMessage.replayEventPayerBuckets = value;
			}
		}

        public int WorldMapTutorialId
        {
            get
            {
                if(_replayEventMessage == null)
                    return 0;

                return _replayEventMessage.worldMapTutorialId;

            }
        }

        public int InGameTutorialId
        {
            get
            {
                if(_replayEventMessage == null)
                    return 0;

                return _replayEventMessage.inGameTutorialId;
            }
        }

        public int GiveFreeTokensTutorialId
        {
            get
            {
                if(_replayEventMessage == null)
                    return 0;

                return _replayEventMessage.giveFreeTokensTutorialId;
            }
        }
	}
}
