// Stands in for the Unity engine: rectangles, boxes, rays and planes.
namespace UnityEngine
{
    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public Rect(Vector2 position, Vector2 size) : this(position.x, position.y, size.x, size.y) { }

        public float xMin { get { return x; } set { width += x - value; x = value; } }
        public float yMin { get { return y; } set { height += y - value; y = value; } }
        public float xMax { get { return x + width; } set { width = value - x; } }
        public float yMax { get { return y + height; } set { height = value - y; } }
        public Vector2 position { get { return new Vector2(x, y); } set { x = value.x; y = value.y; } }
        public Vector2 size { get { return new Vector2(width, height); } set { width = value.x; height = value.y; } }
        public Vector2 center { get { return new Vector2(x + width / 2f, y + height / 2f); } set { x = value.x - width / 2f; y = value.y - height / 2f; } }
        public Vector2 min { get { return new Vector2(xMin, yMin); } set { xMin = value.x; yMin = value.y; } }
        public Vector2 max { get { return new Vector2(xMax, yMax); } set { xMax = value.x; yMax = value.y; } }

        public bool Contains(Vector2 point) { return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax; }
        public bool Contains(Vector3 point) { return Contains((Vector2)point); }

        public bool Overlaps(Rect other)
        {
            return other.xMax > xMin && other.xMin < xMax && other.yMax > yMin && other.yMin < yMax;
        }

        public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
        public static bool operator !=(Rect a, Rect b) { return !(a == b); }

        public override bool Equals(object other) { return other is Rect && this == (Rect)other; }
        public override int GetHashCode() { return x.GetHashCode() ^ (width.GetHashCode() << 2) ^ (y.GetHashCode() >> 2) ^ (height.GetHashCode() >> 1); }
        public override string ToString() { return string.Format("(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height); }
    }

    public struct Bounds
    {
        public Vector3 center { get; set; }
        public Vector3 extents { get; set; }

        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

        public Vector3 size { get { return extents * 2f; } set { extents = value * 0.5f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }

        public void SetMinMax(Vector3 min, Vector3 max) { extents = (max - min) * 0.5f; center = min + extents; }

        public void Encapsulate(Vector3 point)
        {
            Vector3 lo = min, hi = max;
            SetMinMax(new Vector3(Mathf.Min(lo.x, point.x), Mathf.Min(lo.y, point.y), Mathf.Min(lo.z, point.z)),
                new Vector3(Mathf.Max(hi.x, point.x), Mathf.Max(hi.y, point.y), Mathf.Max(hi.z, point.z)));
        }

        public void Encapsulate(Bounds bounds) { Encapsulate(bounds.min); Encapsulate(bounds.max); }

        public bool Contains(Vector3 p)
        {
            Vector3 lo = min, hi = max;
            return p.x >= lo.x && p.x <= hi.x && p.y >= lo.y && p.y <= hi.y && p.z >= lo.z && p.z <= hi.z;
        }
    }

    public struct Ray
    {
        Vector3 _direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; _direction = direction.normalized; }

        public Vector3 origin { get; set; }
        public Vector3 direction { get { return _direction; } set { _direction = value.normalized; } }

        public Vector3 GetPoint(float distance) { return origin + _direction * distance; }
    }

    public struct Plane
    {
        public Vector3 normal { get; set; }
        public float distance { get; set; }

        public Plane(Vector3 inNormal, Vector3 inPoint) : this() { SetNormalAndPosition(inNormal, inPoint); }

        public void SetNormalAndPosition(Vector3 inNormal, Vector3 inPoint)
        {
            normal = inNormal.normalized;
            distance = -Vector3.Dot(normal, inPoint);
        }

        public float GetDistanceToPoint(Vector3 point) { return Vector3.Dot(normal, point) + distance; }

        public bool Raycast(Ray ray, out float enter)
        {
            float d = Vector3.Dot(ray.direction, normal), n = -Vector3.Dot(ray.origin, normal) - distance;
            if (Mathf.Abs(d) < 1e-6f) { enter = 0f; return false; }
            enter = n / d;
            return enter > 0f;
        }
    }
}
