using UnityEngine;

namespace Belsavel.Core {
    public static class RectTransformExtensions {
        /// <summary>
        /// The rectangle the rect transform covers in world space, x and y only.
        /// </summary>
        public static Rect GetWorldRect(this RectTransform rectTransform) {
            var corners = new Vector3[4];
            rectTransform.GetWorldCorners(corners);
            return RectFromCorners(corners);
        }

        /// <summary>
        /// The rectangle the rect transform covers on the screen, in pixels, as the camera sees it
        /// (a screen space canvas has no camera: its world is the screen).
        /// </summary>
        public static Rect GetScreenRect(this RectTransform rectTransform, Camera camera) {
            var corners = new Vector3[4];
            rectTransform.GetWorldCorners(corners);
            for (int i = 0; i < corners.Length; i++) {
                corners[i] = RectTransformUtility.WorldToScreenPoint(camera, corners[i]);
            }
            return RectFromCorners(corners);
        }

        public static Vector2 ScreenRectMax(this RectTransform rectTransform, Camera camera) {
            return rectTransform.GetScreenRect(camera).max;
        }

        public static Vector2 ScreenRectMin(this RectTransform rectTransform, Camera camera) {
            return rectTransform.GetScreenRect(camera).min;
        }

        public static RectTransform FirstChild(this RectTransform rectTransform) {
            return rectTransform.childCount > 0 ? rectTransform.GetChild(0) as RectTransform : null;
        }

        /// <summary>
        /// Whether the child's world rectangle overlaps this one's.
        /// </summary>
        public static bool IsChildOverlapping(this RectTransform rectTransform, RectTransform child) {
            return rectTransform.GetWorldRect().Overlaps(child.GetWorldRect());
        }

        /// <summary>
        /// Tests the world rectangle against the bounds' world rectangle; delta is the world
        /// shift that brings it back inside (see RectExtensions.TestCollision).
        /// </summary>
        public static RectExtensions.CollisionResult TestWorldCollision(this RectTransform rectTransform, RectTransform bounds, ref Vector2 delta) {
            return rectTransform.GetWorldRect().TestCollision(bounds.GetWorldRect(), ref delta);
        }

        /// <summary>
        /// The offset, in the units of the rects (unscaled), from the target's pivot at which this
        /// rect's pivot sits just outside the target on that side, centred along it; UpRight is
        /// past both the top and the right edge. Any other direction centres it on the target.
        /// </summary>
        public static Vector2 GetAdjacentPositionInDirection(this RectTransform rectTransform, RectTransform target, Direction direction) {
            Rect rect = rectTransform.rect;
            Rect targetRect = target.rect;
            Vector2 position = targetRect.center - rect.center;

            if (direction == Direction.WEST) position.x = targetRect.xMin - rect.xMax;
            if (direction == Direction.EAST || direction == Direction.UpRight) position.x = targetRect.xMax - rect.xMin;
            if (direction == Direction.NORTH || direction == Direction.UpRight) position.y = targetRect.yMax - rect.yMin;
            if (direction == Direction.SOUTH) position.y = targetRect.yMin - rect.yMax;
            return position;
        }

        /// <summary>
        /// Puts both anchors at that point of the parent: a corner, the middle of a side or the
        /// centre. NONE leaves the anchors as they are.
        /// </summary>
        public static void SetAnchor(this RectTransform rectTransform, Anchor anchor) {
            Vector2 point;
            switch (anchor) {
                case Anchor.LEFT: point = new Vector2(0f, 0.5f); break;
                case Anchor.RIGHT: point = new Vector2(1f, 0.5f); break;
                case Anchor.TOP: point = new Vector2(0.5f, 1f); break;
                case Anchor.BOTTOM: point = new Vector2(0.5f, 0f); break;
                case Anchor.LEFTTOP: point = new Vector2(0f, 1f); break;
                case Anchor.RIGHTTOP: point = new Vector2(1f, 1f); break;
                case Anchor.LEFTBOTTOM: point = new Vector2(0f, 0f); break;
                case Anchor.RIGHTBOTTOM: point = new Vector2(1f, 0f); break;
                case Anchor.Center: point = new Vector2(0.5f, 0.5f); break;
                default: return;
            }
            rectTransform.anchorMin = point;
            rectTransform.anchorMax = point;
        }

        private static Rect RectFromCorners(Vector3[] corners) {
            float xMin = corners[0].x, yMin = corners[0].y, xMax = corners[0].x, yMax = corners[0].y;
            for (int i = 1; i < corners.Length; i++) {
                xMin = Mathf.Min(xMin, corners[i].x);
                yMin = Mathf.Min(yMin, corners[i].y);
                xMax = Mathf.Max(xMax, corners[i].x);
                yMax = Mathf.Max(yMax, corners[i].y);
            }
            return new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
        }
    }
}
