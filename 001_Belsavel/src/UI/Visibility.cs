/*
 * Invisible is zero and therefore the default; Visible is one.
 */
namespace Belsavel.UI
{
	public enum Visibility
	{
		Invisible = 0,
		Visible = 1,
	}
}
