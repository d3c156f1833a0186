namespace Belsavel.ReplayEvent
{
	/// <summary>
	/// Interface for tracking the user's progress on the event.
	/// Covers all info needed for every tier inside the event.
	/// </summary>
    public interface IReplayEventProgress
    {
		int EventId { get; }
		int UserId { get; }
		int CurrentNumberOfReplayEventTokens { get; }
		/// <summary>
		/// Together with EventId this identifies one run of an event.
		/// </summary>
		long EventStartTime { get; }
    }
}
