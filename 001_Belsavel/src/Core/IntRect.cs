using System;
using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// A rectangle on an integer grid: x and y are its low corner, xMax and yMax lie just past its
    /// last cell.
    /// </summary>
    [Serializable]
    public struct IntRect
    {
        public int x;
        public int y;
        public int width;
        public int height;

        public IntRect(int x, int y, int width, int height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public IntRect(IntVector2 position, IntVector2 size)
            : this(position.x, position.y, size.x, size.y)
        {
        }

        /// <summary>
        /// Each edge is rounded to the nearest whole cell.
        /// </summary>
        public IntRect(Rect rect)
            : this(Mathf.RoundToInt(rect.x), Mathf.RoundToInt(rect.y), Mathf.RoundToInt(rect.width), Mathf.RoundToInt(rect.height))
        {
        }

        public int xMax { get { return x + width; } }
        public int yMax { get { return y + height; } }

        public Rect floatRect
        {
            get { return new Rect(x, y, width, height); }
        }

        /// <summary>
        /// True when the two share a stretch of edge without overlapping; touching only at a corner
        /// does not count.
        /// </summary>
        public bool Adjacent(IntRect other)
        {
            bool rangesOverlapInX = x < other.xMax && other.x < xMax;
            bool rangesOverlapInY = y < other.yMax && other.y < yMax;
            bool touchInX = xMax == other.x || other.xMax == x;
            bool touchInY = yMax == other.y || other.yMax == y;
            return (touchInX && rangesOverlapInY) || (touchInY && rangesOverlapInX);
        }
    }
}
