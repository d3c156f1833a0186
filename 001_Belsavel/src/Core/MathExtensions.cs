/*
 * Clamps any IComparable value between min and max by CompareTo: 15 with bounds 0 and 10 gives 10,
 * and 4 stays 4.
 */
namespace Belsavel.Core
{
    using System;

    public static class MathExtensions
    {
        public static T Clamp<T>(this T val, T min, T max) where T : IComparable<T>
        {
            if (val.CompareTo(min) < 0)
            {
                return min;
            }
            else if (val.CompareTo(max) > 0)
            {
                return max;
            }

            return val;
        }
    }
}
