// Stands in for the Unity engine: the UI elements that would be drawn (images, raw images, text).
// They hold their values; nothing is drawn. The graphic raycaster finds them under a screen point.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		public Material material;
		public bool raycastTarget = true;

		public RectTransform rectTransform
		{
			get { return transform as RectTransform; }
		}

		public Canvas canvas
		{
			get { return GetComponentInParent<Canvas>(); }
		}
	}

	public abstract class MaskableGraphic : Graphic {}

	public class Image : MaskableGraphic
	{
		public Sprite sprite;

		[SerializeField] private float _fillAmount = 1f;

		public float fillAmount
		{
			get { return _fillAmount; }
			set { _fillAmount = Mathf.Clamp01(value); }
		}
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture;
		public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
	}

	public class Text : MaskableGraphic
	{
		public string text = string.Empty;
	}

	// Finds the graphics of its canvas that lie under the pointer, the last drawn (the top one)
	// with the highest depth. A canvas group that blocks no raycasts hides what lies under it.
	[RequireComponent(typeof(Canvas))]
	public class GraphicRaycaster : BaseRaycaster
	{
		public override Camera eventCamera
		{
			get
			{
				var canvas = GetComponent<Canvas>();
				return canvas != null ? canvas.worldCamera : null;
			}
		}

		public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
		{
			var graphics = GetComponentsInChildren<Graphic>();
			var hits = new List<RaycastResult>();
			for (int i = 0; i < graphics.Length; i++)
			{
				var graphic = graphics[i];
				if (!graphic.raycastTarget || !graphic.isActiveAndEnabled || !BlocksRaycasts(graphic.transform))
					continue;
				if (!RectTransformUtility.RectangleContainsScreenPoint(graphic.rectTransform, eventData.position, eventCamera))
					continue;
				float distance = eventCamera == null ? 0 : Vector3.Distance(eventCamera.transform.position, graphic.transform.position);
				hits.Add(new RaycastResult {
					gameObject = graphic.gameObject,
					module = this,
					distance = distance,
					depth = i + 1,
					screenPosition = eventData.position
				});
			}
			hits.Reverse();
			resultAppendList.AddRange(hits);
		}

		private static bool BlocksRaycasts(Transform transform)
		{
			for (var t = transform; t != null; t = t.parent)
			{
				var group = t.GetComponent<CanvasGroup>();
				if (group != null && group.enabled && !group.blocksRaycasts)
					return false;
			}
			return true;
		}
	}
}
