// Stands in for the Unity engine: a camera that draws nothing but maps between world, screen and
// viewport from its transform and settings. It looks along its local forward (+z); screen points
// are in pixels from the bottom left, with z the distance along the camera's forward.
using System.Linq;

namespace UnityEngine
{
	public enum CameraClearFlags
	{
		Skybox,
		Color,
		Depth,
		Nothing
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Color backgroundColor;
		public int cullingMask = -1;
		public RenderTexture targetTexture;

		private float? _aspect;

		// The first enabled camera tagged "MainCamera".
		public static Camera main
		{
			get { return allCameras.FirstOrDefault(c => c.CompareTag("MainCamera")); }
		}

		public static Camera[] allCameras
		{
			get { return Object.FindObjectsOfType<Camera>().Where(c => c.isActiveAndEnabled).ToArray(); }
		}

		public int pixelWidth
		{
			get { return targetTexture != null ? targetTexture.width : Screen.width; }
		}

		public int pixelHeight
		{
			get { return targetTexture != null ? targetTexture.height : Screen.height; }
		}

		// Width over height of the target, unless set.
		public float aspect
		{
			get { return _aspect ?? (pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight); }
			set { _aspect = value; }
		}

		public void Render() {}

		// Half the height of the view at the given distance in front of the camera.
		private float HalfHeight(float depth)
		{
			return orthographic ? orthographicSize : depth * (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float halfHeight = HalfHeight(local.z);
			if (halfHeight == 0)
				return new Vector3(0.5f, 0.5f, local.z);
			return new Vector3(local.x / (halfHeight * aspect) / 2 + 0.5f, local.y / halfHeight / 2 + 0.5f, local.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float halfHeight = HalfHeight(position.z);
			var local = new Vector3((position.x - 0.5f) * 2 * halfHeight * aspect, (position.y - 0.5f) * 2 * halfHeight, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return ViewportToScreenPoint(WorldToViewportPoint(position));
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(ScreenToViewportPoint(position));
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			return new Vector3(position.x * pixelWidth, position.y * pixelHeight, position.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z);
		}

		// From the near plane, away from the camera through the point.
		public Ray ViewportPointToRay(Vector3 position)
		{
			Vector3 origin = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			Vector3 direction = orthographic ? transform.rotation * Vector3.forward : origin - transform.position;
			return new Ray(origin, direction.normalized);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return ViewportPointToRay(ScreenToViewportPoint(position));
		}
	}
}
