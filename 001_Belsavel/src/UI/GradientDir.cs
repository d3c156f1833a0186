/*
 * Gradient directions: vertical, horizontal and two diagonals, numbered 0 to 3.
 */
namespace Belsavel.UI
{
	public enum GradientDir
	{
		Vertical = 0,
		Horizontal = 1,
		DiagonalLeftToRight = 2,
		DiagonalRightToLeft = 3,
	}
}
