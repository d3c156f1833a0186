using UnityEngine;
using System;

namespace Belsavel.UI
{
    /// <summary>
    /// Rectangle dimensions.
    /// </summary>
    public struct Size 
    {
        /// <summary>
        /// Both fields start at 0 for a default-constructed Size.
        /// </summary>
        private float _width;
        private float _height;

        /// <summary>
        /// Construct a copy.
        /// </summary>
        /// <param name="source">Source.</param>
        public Size(Size source)
        {
            this._width = source._width;
            this._height = source._height;
        }

        /// <summary>
        /// Construct from width and height..
        /// </summary>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        public Size(float width, float height)
        {
            this._width = width;
            this._height = height;
        }

        /// <summary>
        /// Construct from a Vector2D.
        /// </summary>
        /// <param name="size">Size.</param>
        public Size(Vector2 size)
        {
            this._width = size.x;
            this._height = size.y;
        }
        
        /// <summary>
        /// Property for height.
        /// </summary>
        public float height 
        {
            get { return this._height; }
            set { this._height = value; }
        }

        /// <summary>
        /// Width property.
        /// </summary>
        public float width
        {
            get { return this._width; }
            set { this._width = value; }
        }

        // Equality test.
        public override bool Equals (object other)
        {
            // Any boxed non-Size, including a Vector2, is unequal here, although the operators
            // below compare Size with Vector2 by value.
            if (!(other is Size))
                return false;
            Size otherSize = (Size)other;
            // float.Equals treats NaN as equal to NaN, unlike the == operators below, which never
            // do.
            return this.width.Equals (otherSize.width) && this.height.Equals (otherSize.height);
        }

        /// <summary>
        /// Set the specified left, top, width and height.
        /// </summary>
        /// <param name="left">Left.</param>
        /// <param name="top">Top.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        public void Set (float left, float top, float width, float height)
        {
            // left and top are accepted but ignored; only width and height are stored.
            this._width = width;
            this._height = height;
        }

        public override int GetHashCode()
        {
            // Shift binds tighter than XOR, so only the height hash is shifted; swapping width and
            // height thus changes the hash.
            return this.width.GetHashCode() ^ this.height.GetHashCode() << 2;
        }

        /// <summary>
        /// Format the specified format.
        /// </summary>
        /// <param name="format">Format.</param>
        public string ToString(string format)
        {
            return String.Format("(width:{0}, height:{1})",
                this.width.ToString(format), 
                this.height.ToString(format));
        }
        
        public override string ToString()
        {
            // Rounds to two decimals, so Sizes that differ slightly can print the same.
            return String.Format("(width:{0:F2}, height:{1:F2})", this.width, this.height);
        }

        /// <summary>
        /// Tests that two Size's are equal.
        /// </summary>
        /// <param name="lhs">Lhs.</param>
        /// <param name="rhs">Rhs.</param>
        public static bool operator == (Size lhs, Size rhs)
        {
            // Exact float comparison; values from separate arithmetic may need a tolerance
            // instead.
            return lhs.width == rhs.width && lhs.height == rhs.height;
        }

        /// <summary>
        /// Tests that two Size's are not equal.
        /// </summary>
        /// <param name="lhs">Lhs.</param>
        /// <param name="rhs">Rhs.</param>
        public static bool operator != (Size lhs, Size rhs)
        {
            return lhs.width != rhs.width || lhs.height != rhs.height;
        }

        /// <summary>
        /// Tests whether a Size and Vector2 are equal.
        /// </summary>
        /// <param name="lhs">Lhs.</param>
        /// <param name="rhs">Rhs.</param>
        public static bool operator == (Size lhs, Vector2 rhs)
        {
            return lhs.width == rhs.x && lhs.height == rhs.y;
        }

        /// <summary>
        /// Tests whether a Size and Vector2 are not equal.
        /// </summary>
        /// <param name="lhs">Lhs.</param>
        /// <param name="rhs">Rhs.</param>
        public static bool operator != (Size lhs, Vector2 rhs)
        {
            return lhs.width != rhs.x || lhs.height != rhs.y;
        }

        /// <summary>
        /// Tests whether a Vector2 and Size are equal.
        /// </summary>
        /// <param name="lhs">Lhs.</param>
        /// <param name="rhs">Rhs.</param>
        public static bool operator == (Vector2 lhs, Size rhs)
        {
            return lhs.x == rhs.width && lhs.y == rhs.height;
        }

        /// <summary>
        /// Tests whether a Vector2 and Size are not equal.
        /// </summary>
        /// <param name="lhs">Lhs.</param>
        /// <param name="rhs">Rhs.</param>
        public static bool operator != (Vector2 lhs, Size rhs)
        {
            return lhs.x != rhs.width || lhs.y != rhs.height;
        }
    }
}
