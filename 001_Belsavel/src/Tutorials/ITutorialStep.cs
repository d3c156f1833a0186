/*
 * One tutorial step with an id, delay and checkpoint flag, plus enter, update and exit hooks.
 */
namespace Belsavel.Tutorials
{
	public interface ITutorialStep
	{
		int StepId { get; }
		float Delay { get; }
		bool IsCheckpoint { get; }

		bool IsFinished();

		void OnStepEnter();
		void OnUpdate();
		void OnStepExit();

		void AddAction(ITutorialAction action);
	}
}
