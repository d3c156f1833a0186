/*
 * Geometry helpers for axis-aligned rectangles: edge adjacency within a small tolerance, a
 * sentinel empty rectangle, a test that reports which sides of one rectangle stick out of another
 * and by how much, and a rectangle-in-rectangle check.
 */
using UnityEngine;
using System;

namespace Belsavel.Core {
    public static class RectExtensions {
        const float kAdjacencyEpsilon = 0.001f;
        /// <summary>
        /// Sentinel for no rectangle, given a negative width and height; IsNullRect matches it by
        /// exact equality.
        /// </summary>
        public static Rect NullRect = new Rect(0, 0, -1, -1);
        [Flags]
        public enum CollisionResult {
            Default = 0,
            Left = 1 << 0,
            Right = 1 << 1,
            Top = 1 << 2,
            Bottom = 1 << 3,
            Overlapping = 1 << 4,
            None = 1 << 5,
        }

        public static bool IsAdjacent(Rect rect1, Rect rect2) {
            // A vertical edge must be shared within kAdjacencyEpsilon and the y ranges must
            // overlap by more than epsilon, so corner contact fails: (0,0,1,1) and (1,1,1,1) give
            // 0.999 > 1, which is false. Because of the else-if, the horizontal branch is skipped
            // once an x edge matches.
            if (Mathf.Abs(rect1.max.x - rect2.min.x) <= kAdjacencyEpsilon || Mathf.Abs(rect1.min.x - rect2.max.x) <= kAdjacencyEpsilon) {
                // Note: add epsilon to ignore thouse cases when two rectangles are adjacent by vertical, but has no intersection
                if (rect1.min.y < rect2.max.y - kAdjacencyEpsilon && rect1.max.y - kAdjacencyEpsilon > rect2.min.y) {
                    return true;
                }
            } else if (Mathf.Abs(rect1.max.y - rect2.min.y) <= kAdjacencyEpsilon || Mathf.Abs(rect1.min.y - rect2.max.y) <= kAdjacencyEpsilon) {
                // Note: add epsilon to ignore thouse cases when two rectangles are adjacent by horizontal, but has no intersection
                if (rect1.min.x < rect2.max.x - kAdjacencyEpsilon && rect1.max.x - kAdjacencyEpsilon > rect2.min.x) {
                    return true;
                }
            }
            return false;
        }

        public static bool IsNullRect(Rect rect) {
            return rect == NullRect;
        }

        /// <summary>
        /// Flags each side where rect extends past other and sets delta to the shift that brings it
        /// back on that axis, e.g. rect x -2 width 4 in other x 0 gives Left and delta.x 2. If both
        /// sides stick out, Right's value replaces Left's. Overlapping or None is always added.
        /// </summary>
        public static CollisionResult TestCollision(this Rect rect, Rect other, ref Vector2 delta) {
            CollisionResult result = CollisionResult.Default;
            delta = Vector2.zero;
            if (rect.x < other.x) {
                delta.x = (other.x - rect.x);
                result |= CollisionResult.Left;
            }
            if (rect.xMax > other.xMax) {
                delta.x = (other.xMax - rect.xMax);
                result |= CollisionResult.Right;
            }
            if (rect.y < other.y) {
                delta.y = (other.y - rect.y);
                result |= CollisionResult.Bottom;
            }
            if (rect.yMax > other.yMax) {
                delta.y = (other.yMax - rect.yMax);
                result |= CollisionResult.Top;
            }
            if (rect.Overlaps(other)) {
                result |= CollisionResult.Overlapping;
            } else {
                result |= CollisionResult.None;
            }
            return result;
        }

        public static bool Contains(this Rect rect, Rect other) {
            return rect.Contains(new Vector2(other.xMin, other.yMin)) && rect.Contains(new Vector2(other.xMax, other.yMax));
        }
    }
}
