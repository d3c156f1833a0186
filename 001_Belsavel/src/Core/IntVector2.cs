/*
 * An integer 2D vector with value equality, addition, subtraction and scaling by an int. It
 * implements IEquatable and overrides GetHashCode, so it can serve as a dictionary key.
 */
using System;

namespace Belsavel.Core
{
    /// <summary>
    /// A point or size on an integer grid. On the board, y holds the board's z axis.
    /// </summary>
    [Serializable]
    public struct IntVector2 : IEquatable<IntVector2>
    {
        public int x;
        public int y;

        public IntVector2(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// These are properties rather than fields, so every read builds a fresh value.
        /// </summary>
        public static IntVector2 Zero { get { return new IntVector2(0, 0); } }
        public static IntVector2 One { get { return new IntVector2(1, 1); } }
        public static IntVector2 Right { get { return new IntVector2(1, 0); } }
        public static IntVector2 Up { get { return new IntVector2(0, 1); } }

        public static IntVector2 Of(int x, int y)
        {
            return new IntVector2(x, y);
        }

        public static IntVector2 operator +(IntVector2 a, IntVector2 b)
        {
            return new IntVector2(a.x + b.x, a.y + b.y);
        }

        public static IntVector2 operator -(IntVector2 a, IntVector2 b)
        {
            return new IntVector2(a.x - b.x, a.y - b.y);
        }

        public static IntVector2 operator *(IntVector2 a, int scale)
        {
            return new IntVector2(a.x * scale, a.y * scale);
        }

        /// <summary>
        /// Lets the scale come first: 2 * (1, 3) gives (2, 6), the same as (1, 3) * 2.
        /// </summary>
        public static IntVector2 operator *(int scale, IntVector2 a)
        {
            return a * scale;
        }

        public static bool operator ==(IntVector2 a, IntVector2 b)
        {
            return a.x == b.x && a.y == b.y;
        }

        public static bool operator !=(IntVector2 a, IntVector2 b)
        {
            return !(a == b);
        }

        public bool Equals(IntVector2 other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            // A boxed IntVector2 is compared by value. Any other type, or null, gives false.
            return obj is IntVector2 && this == (IntVector2)obj;
        }

        public override int GetHashCode()
        {
            // x is multiplied before the xor so that swapped pairs usually hash differently. (1,
            // 2) gives 397 ^ 2 = 399, while (2, 1) gives 794 ^ 1 = 795.
            return (x * 397) ^ y;
        }
    }
}
