namespace Belsavel.Tutorials
{
	public interface ITutorialAction
	{
		void LoadFromMessage(TutorialActionMessage message);

		/// <summary>
		/// When true, whatever OnActionStarted changed is undone on end.
		/// </summary>
		bool RevertsOnEnded { get; }
		/// <summary>
		/// Delay before the action starts, in milliseconds.
		/// </summary>
		int DelayMs { get; }

		void OnActionStarted();
		void OnActionEnded();

		/// <summary>
		/// Setup and destroy * MUST *  be run when this returns true.
		/// </summary>
		/// <returns>The exit condition met.</returns>
		bool IsExitConditionMet();

		/// <summary>
		/// Exit checks are only meaningful after loading has finished.
		/// </summary>
		bool IsFinishedLoading();
	}
}
