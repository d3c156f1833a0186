/*
 * Reports whether a tutorial action's dialog is shown and whether it is dismissed.
 */
namespace Belsavel.Tutorials
{
	public interface ITutorialActionDialogDataSource
	{
		bool IsViewShown { get; }
		bool IsViewDismissed { get; }
	}
}
