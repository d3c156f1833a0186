/*
 * Fills tutorial action info from a TutorialActionMessage.
 */
namespace Belsavel.Tutorials
{
	public interface ITutorialActionInfo
	{
		void LoadFromMessage(TutorialActionMessage message);
	}
}
