namespace Belsavel.ReplayEvent
{
	/// <summary>
	/// The 'merged' Replay Event. Includes attributes from both the
	/// ReplayEventMessage and the ReplayEventV2Message.
	/// </summary>
	public interface IReplayEvent
	{
		/// <summary>
		/// Key used by the event dictionary and the progress records to tie progress back to this
		/// event.
		/// </summary>
		int EventId { get; }
		string Name { get; }
		/// <summary>
		/// Start time also keys progress lookups, so two runs of one event id stay apart.
		/// </summary>
		long StartTime { get; }
		long EndTime { get; }
		int MinLevel { get; }
		ReplayEventRewardsMessage Rewards { get; }
		ReplayEventPerformanceTiersRewardsMessage PerformanceTiersRewards { get; }
		ReplayEventDisplayInfoMessage DisplayInfo { get; }
		ReplayEventPayerBucketsMessage ReplayEventPayerBuckets { get; }
		int  WorldMapTutorialId { get; }
		int  InGameTutorialId { get; }
		int GiveFreeTokensTutorialId { get; }
	}
}
