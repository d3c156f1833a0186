namespace Belsavel.Expansion
{
	/// <summary>
	/// The states this game adds after UserExpansionMessage.UserExpansionState's NOT_STARTED (0),
	/// PURCHASED (1) and COMPLETE (2), stored in the same field: the timer has run out and the
	/// expansion waits for a tap, then it is expanding until the server completes it.
	/// </summary>
	public enum AppUserExpansionState
	{
		READY_TO_FINISH = 3,
		EXPANDING = 4
	}
}
