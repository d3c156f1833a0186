// Stands in for the Unity engine: a scroll view whose normalized position is read from and written
// to where its content lies in its viewport (0 at the left or bottom, 1 at the right or top). A
// change of position is reported once a frame, in LateUpdate.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class ScrollRect : UIBehaviour
	{
		[Serializable] public class ScrollRectEvent : UnityEvent<Vector2> {}

		public RectTransform content;
		public RectTransform viewport;
		public bool horizontal = true;
		public bool vertical = true;
		public ScrollRectEvent onValueChanged = new ScrollRectEvent();

		private Vector2 _reportedPosition;

		private RectTransform ViewRect
		{
			get { return viewport != null ? viewport : (RectTransform)transform; }
		}

		public float horizontalNormalizedPosition
		{
			get { return GetNormalizedPosition(0); }
			set { SetNormalizedPosition(value, 0); }
		}

		public float verticalNormalizedPosition
		{
			get { return GetNormalizedPosition(1); }
			set { SetNormalizedPosition(value, 1); }
		}

		private Vector2 NormalizedPosition
		{
			get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
		}

		// The content's lower corner and size, and the viewport's, in the viewport's space along
		// one axis (0 horizontal, 1 vertical).
		private void Extent(int axis, out float contentMin, out float hidden, out float viewMin)
		{
			var corners = new Vector3[4];
			content.GetWorldCorners(corners);
			Vector3 a = ViewRect.InverseTransformPoint(corners[0]), b = ViewRect.InverseTransformPoint(corners[2]);
			Rect view = ViewRect.rect;
			float from = axis == 0 ? a.x : a.y, to = axis == 0 ? b.x : b.y;
			contentMin = Mathf.Min(from, to);
			hidden = Mathf.Abs(to - from) - (axis == 0 ? view.width : view.height);
			viewMin = axis == 0 ? view.xMin : view.yMin;
		}

		private float GetNormalizedPosition(int axis)
		{
			if (content == null)
				return 0f;
			float contentMin, hidden, viewMin;
			Extent(axis, out contentMin, out hidden, out viewMin);
			if (hidden <= 0)
				return viewMin > contentMin ? 1f : 0f;
			return (viewMin - contentMin) / hidden;
		}

		// The content is a child of the viewport, so the offset applies to its local position.
		private void SetNormalizedPosition(float value, int axis)
		{
			if (content == null)
				return;
			float contentMin, hidden, viewMin;
			Extent(axis, out contentMin, out hidden, out viewMin);
			float offset = viewMin - value * hidden - contentMin;
			content.localPosition += axis == 0 ? new Vector3(offset, 0f, 0f) : new Vector3(0f, offset, 0f);
		}

		protected virtual void LateUpdate()
		{
			if (content == null)
				return;
			Vector2 position = NormalizedPosition;
			if (position != _reportedPosition)
			{
				_reportedPosition = position;
				onValueChanged.Invoke(position);
			}
		}
	}
}
