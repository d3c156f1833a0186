// Stands in for the Unity engine: colliders and physics queries. There is no simulation; a ray or
// a sphere is tested against the enabled box and sphere colliders of active objects.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// The ray parameter of the nearest hit, or a negative value on a miss.
		internal abstract float Intersect(Ray ray);

		internal abstract bool Overlaps(Vector3 point, float radius);

		// The world box around the collider.
		public abstract Bounds bounds { get; }

		/// <summary>
		/// A ray that starts inside the collider hits it here at distance 0, since both Intersect
		/// methods clamp to 0; Unity's raycasts do not detect a collider that contains the ray's
		/// origin.
		/// </summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			var direction = ray.direction.normalized;
			float t = Intersect(new Ray(ray.origin, direction));
			if (t < 0 || t > maxDistance)
				return false;
			hitInfo = new RaycastHit { point = ray.origin + direction * t, distance = t, collider = this };
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get { return Renderer.WorldBounds(transform, new Bounds(center, size)); }
		}

		private static float[] Axes(Vector3 v)
		{
			return new[] { v.x, v.y, v.z };
		}

		// Slab test in the collider's space; a point maps linearly, so the ray parameter is the same
		// in both spaces.
		internal override float Intersect(Ray ray)
		{
			Vector3 origin = transform.InverseTransformPoint(ray.origin);
			float[] o = Axes(origin), d = Axes(transform.InverseTransformPoint(ray.origin + ray.direction) - origin);
			float[] min = Axes(center - size / 2), max = Axes(center + size / 2);
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int axis = 0; axis < 3; axis++)
			{
				if (Mathf.Abs(d[axis]) < 1e-8f)
				{
					if (o[axis] < min[axis] || o[axis] > max[axis])
						return -1;
					continue;
				}
				float t1 = (min[axis] - o[axis]) / d[axis], t2 = (max[axis] - o[axis]) / d[axis];
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
			}
			if (near > far || far < 0)
				return -1;
			return near >= 0 ? near : 0;
		}

		internal override bool Overlaps(Vector3 point, float radius)
		{
			Vector3 local = transform.InverseTransformPoint(point), min = center - size / 2, max = center + size / 2;
			var closest = new Vector3(Mathf.Clamp(local.x, min.x, max.x), Mathf.Clamp(local.y, min.y, max.y), Mathf.Clamp(local.z, min.z, max.z));
			return Vector3.Distance(transform.TransformPoint(closest), point) <= radius;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		private Vector3 WorldCenter { get { return transform.TransformPoint(center); } }

		private float WorldRadius
		{
			get
			{
				Vector3 c = WorldCenter;
				float scale = Mathf.Max(Vector3.Distance(transform.TransformPoint(center + Vector3.right), c),
					Mathf.Max(Vector3.Distance(transform.TransformPoint(center + Vector3.up), c),
						Vector3.Distance(transform.TransformPoint(center + Vector3.forward), c)));
				return radius * scale;
			}
		}

		public override Bounds bounds
		{
			get { return new Bounds(WorldCenter, Vector3.one * 2 * WorldRadius); }
		}

		internal override float Intersect(Ray ray)
		{
			Vector3 m = ray.origin - WorldCenter;
			float r = WorldRadius;
			float b = Vector3.Dot(m, ray.direction), c = Vector3.Dot(m, m) - r * r;
			if (c > 0 && b > 0)
				return -1;
			float discriminant = b * b - c;
			if (discriminant < 0)
				return -1;
			return Mathf.Max(0, -b - Mathf.Sqrt(discriminant));
		}

		internal override bool Overlaps(Vector3 point, float radius)
		{
			return Vector3.Distance(WorldCenter, point) <= radius + WorldRadius;
		}
	}

	/// <summary>
	/// Collider2D, Collision and Collision2D are empty here, with none of the members Unity gives
	/// them.
	/// </summary>
	public class Collider2D : Component {}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
	}

	public class Collision {}

	public class Collision2D {}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>
		/// Every layer is included, so a raycast given no mask also hits objects on layer 2, which
		/// Unity's default raycast mask leaves out.
		/// </summary>
		private const int AllLayers = -1;

		private static IEnumerable<Collider> Colliders(int layerMask)
		{
			return Object.FindObjectsOfType<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy
				&& (layerMask & (1 << c.gameObject.layer)) != 0);
		}

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = AllLayers)
		{
			var hits = new List<RaycastHit>();
			foreach (var collider in Colliders(layerMask))
			{
				RaycastHit hit;
				if (collider.Raycast(ray, out hit, maxDistance))
					hits.Add(hit);
			}
			return hits.ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = AllLayers)
		{
			var hits = RaycastAll(ray, maxDistance, layerMask);
			hitInfo = hits.OrderBy(h => h.distance).FirstOrDefault();
			return hits.Length > 0;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
		{
			return Colliders(layerMask).Where(c => c.Overlaps(position, radius)).ToArray();
		}
	}
}
