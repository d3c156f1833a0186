/*
 * Values equal new minus old Visibility: becoming visible is 1−0=1, and becoming invisible is
 * 0−1=−1.
 */
namespace Belsavel.UI
{
	public enum VisibilityDelta
	{
		VisibilityNotChanged = 0,
		VisibilityChangedToVisible = 1,
		VisibilityChangedToInvisible = -1,
	}
}
