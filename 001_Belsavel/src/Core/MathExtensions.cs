namespace Belsavel.Core
{
    using System;

    public static class MathExtensions
    {
        /// <summary>
        /// With min greater than max, values below min return min before max is checked.
        /// </summary>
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

        /// <summary>
        /// Wraps the value into min (included) to max (excluded), counting on from the other end:
        /// with 0 and 5, 5 gives 0 and -1 gives 4. An empty range gives min.
        /// </summary>
        public static int Wrap(this int val, int min, int max)
        {
            int range = max - min;
            if (range <= 0)
            {
                return min;
            }
            return ((val - min) % range + range) % range + min;
        }
    }
}
