/*
 * Tutorial lifecycle handlers for start, step progress, completion and skip; their signatures
 * match ITutorial's four events.
 */
namespace Belsavel.Tutorials
{
	public interface ITutorialChangeEventController
	{
		void OnTutorialStart(ITutorial tutorial);
		void OnTutorialProgressUpdate(ITutorial tutorial, ITutorialStep tutorialStep);
		void OnTutorialComplete(ITutorial tutorial);
		void OnTutorialSkip(ITutorial tutorial);
	}
}
