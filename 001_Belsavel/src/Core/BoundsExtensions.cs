namespace Belsavel.Core
{
    using UnityEngine;

    // Extension methods for the Bounds struct
    public static class BoundsExtensions
    {
        /// <summary>
        /// The screen rectangle, in pixels, that encloses the eight corners of the world bounds
        /// as the camera sees them; the main camera when none is given.
        /// </summary>
        public static Rect GetScreenRect(this Bounds bounds, Camera camera = null)
        {
            if (camera == null)
            {
                camera = Camera.main;
            }

            var corners = GetCorners(bounds);
            for (int i = 0; i < corners.Length; i++)
            {
                corners[i] = camera.WorldToScreenPoint(corners[i]);
            }

            Vector3 min, max;
            GetMinMax(corners, out min, out max);
            return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
        }

        /// <summary>
        /// The corners, in x and y, of the world rectangle that encloses the local bounds placed
        /// by the transform, in the order top-left, bottom-right, top-right, bottom-left.
        /// </summary>
        public static Vector2[] GetWorld2DExtents(this Bounds localBounds, Transform transform)
        {
            Vector3 min, max;
            GetWorldMinMax(localBounds, transform, out min, out max);

            return new Vector2[]
            {
                new Vector2(min.x, max.y),
                new Vector2(max.x, min.y),
                new Vector2(max.x, max.y),
                new Vector2(min.x, min.y),
            };
        }

        /// <summary>
        /// The world bounds that enclose the local bounds placed by the transform, flattened to x
        /// and y: the size in z is zero.
        /// </summary>
        public static Bounds Get2DAxisAlignedWorldBounds(this Bounds localBounds, Transform transform)
        {
            Vector3 min, max;
            GetWorldMinMax(localBounds, transform, out min, out max);

            var center = (min + max) * 0.5f;
            return new Bounds(center, new Vector3(max.x - min.x, max.y - min.y, 0f));
        }

        private static void GetWorldMinMax(Bounds localBounds, Transform transform, out Vector3 min, out Vector3 max)
        {
            var corners = GetCorners(localBounds);
            for (int i = 0; i < corners.Length; i++)
            {
                corners[i] = transform.TransformPoint(corners[i]);
            }

            GetMinMax(corners, out min, out max);
        }

        private static void GetMinMax(Vector3[] points, out Vector3 min, out Vector3 max)
        {
            min = max = points[0];
            for (int i = 1; i < points.Length; i++)
            {
                var point = points[i];
                min = new Vector3(Mathf.Min(min.x, point.x), Mathf.Min(min.y, point.y), Mathf.Min(min.z, point.z));
                max = new Vector3(Mathf.Max(max.x, point.x), Mathf.Max(max.y, point.y), Mathf.Max(max.z, point.z));
            }
        }

        private static Vector3[] GetCorners(Bounds bounds)
        {
            var min = bounds.min;
            var max = bounds.max;
            return new Vector3[]
            {
                new Vector3(min.x, min.y, min.z),
                new Vector3(min.x, min.y, max.z),
                new Vector3(min.x, max.y, min.z),
                new Vector3(min.x, max.y, max.z),
                new Vector3(max.x, min.y, min.z),
                new Vector3(max.x, min.y, max.z),
                new Vector3(max.x, max.y, min.z),
                new Vector3(max.x, max.y, max.z),
            };
        }
    }
}
