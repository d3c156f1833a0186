/*
 * A playable tutorial built from steps and actions. It raises events on start, step advance, skip
 * and completion, and can play from a chosen step id, returning a bool.
 */
using System;

namespace Belsavel.Tutorials
{
	public interface ITutorial
	{
		event Action<ITutorial> TutorialStarted;
		event Action<ITutorial, ITutorialStep> TutorialAdvancedToStep;
		event Action<ITutorial> TutorialSkipped;
		event Action<ITutorial> TutorialComplete;

		int TutorialId { get; }
		void Play();
		bool PlayFromStep(int stepId);
		void Stop();
		void AddStep(ITutorialStep step);
		void AddAction(ITutorialAction action);
		bool IsPlaying();
	}
}
