/*
 * Gives Range an inclusive Last index and a half-open Contains test; a count of 0 makes Last equal
 * from - 1.
 */
namespace Belsavel.UI
{
using UnityEngine.SocialPlatforms;
	
static class RangeExtensions
	{
		public static int Last(this Range range)
		{
			return range.from + range.count - 1;
		}

		public static bool Contains(this Range range, int num)
		{
			return num >= range.from && num < range.from + range.count;
		}
	}
}
