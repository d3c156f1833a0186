/*
 * Immediate is zero, so an unset ViewPresentation defaults to Immediate.
 */
namespace Belsavel.UI
{
	public enum ViewPresentation
	{
		Immediate = 0,
		Background = 1,
	}
}
