// Stands in for the Unity engine: the data of a pointer event and of one raycast hit.
namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) {}
	}

	public class PointerEventData : BaseEventData
	{
		public enum InputButton
		{
			Left,
			Right,
			Middle
		}

		public PointerEventData(EventSystem eventSystem) : base(eventSystem) {}

		public Vector2 position { get; set; }
		public Vector2 scrollDelta { get; set; }
		public InputButton button { get; set; }
		public bool dragging { get; set; }
		public Camera pressEventCamera { get; set; }
		public RaycastResult pointerCurrentRaycast { get; set; }
	}

	public struct RaycastResult
	{
		public GameObject gameObject;
		public BaseRaycaster module;
		public float distance;
		// Draw order among UI hits: a higher depth lies on top. Hits in the world have depth 0.
		public int depth;
		public Vector2 screenPosition;
	}
}
