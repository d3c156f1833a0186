/*
 * Gradient mode, Global or Local; Global is zero and therefore the default.
 */
namespace Belsavel.UI
{
	public enum GradientMode
	{
		Global = 0,
		Local = 1,
	}
}
