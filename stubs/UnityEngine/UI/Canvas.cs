// Stands in for the Unity engine: the canvas that holds the UI, the canvas group, and the
// conversions between screen points and the planes of UI rectangles. Nothing is drawn. A canvas
// without a world camera is an overlay whose world units are screen pixels.
using UnityEngine.UI;

namespace UnityEngine
{
	public class Canvas : Behaviour
	{
		public Camera worldCamera;
		public float scaleFactor = 1f;

		// No canvas above this one.
		public bool isRootCanvas
		{
			get
			{
				for (var parent = transform.parent; parent != null; parent = parent.parent)
				{
					if (parent.GetComponent<Canvas>() != null)
						return false;
				}
				return true;
			}
		}

		// Runs the layout rebuilds that UI elements have asked for.
		public static void ForceUpdateCanvases()
		{
			CanvasUpdateRegistry.PerformLayoutUpdate();
		}
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
		public bool interactable = true;
		public bool blocksRaycasts = true;
		public bool ignoreParentGroups;
	}

	public static class RectTransformUtility
	{
		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
		{
			return cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2)cam.WorldToScreenPoint(worldPoint);
		}

		// Where the ray through the screen point meets the plane of the rectangle.
		public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
		{
			worldPoint = Vector3.zero;
			Ray ray = cam == null
				? new Ray(new Vector3(screenPoint.x, screenPoint.y, rect.position.z - 100f), Vector3.forward)
				: cam.ScreenPointToRay(screenPoint);
			Vector3 normal = rect.rotation * Vector3.back;
			float denominator = Vector3.Dot(ray.direction, normal);
			if (Mathf.Abs(denominator) < 1e-6f)
				return false;
			float distance = Vector3.Dot(rect.position - ray.origin, normal) / denominator;
			if (distance < 0)
				return false;
			worldPoint = ray.origin + ray.direction * distance;
			return true;
		}

		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = Vector2.zero;
			Vector3 worldPoint;
			if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out worldPoint))
				return false;
			localPoint = rect.InverseTransformPoint(worldPoint);
			return true;
		}

		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
		{
			Vector2 localPoint;
			return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out localPoint) && rect.rect.Contains(localPoint);
		}
	}
}
