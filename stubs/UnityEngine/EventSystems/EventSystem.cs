// Stands in for the Unity engine: the event system, which raycasts a pointer through every enabled
// raycaster. Each frame it does what Unity's input module does with the host's input (Input): each touch, or
// else the mouse's left button, is a pointer, raycast through the raycasters; the object hit first gets pointer
// down when it is pressed, then, once it moves past pixelDragThreshold, begin drag and drag, and at its release
// pointer up, click (released over what was pressed, not dragged) and end drag; each goes to the nearest object
// up the hierarchy that handles it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.EventSystems
{
	public class EventSystem : UIBehaviour
	{
		public static EventSystem current { get; private set; }

		public int pixelDragThreshold = 5;

		// A pointer held down, by touch finger id (the mouse's is -1).
		private sealed class Pointer
		{
			public PointerEventData data;
			public Vector2 pressPosition;
			public GameObject press, drag;
			public bool eligibleForClick;
		}

		private readonly Dictionary<int, Pointer> _pointers = new Dictionary<int, Pointer>();
		private readonly List<RaycastResult> _raycastResults = new List<RaycastResult>();

		protected override void OnEnable()
		{
			base.OnEnable();
			current = this;
		}

		protected override void OnDisable()
		{
			if (current == this)
				current = null;
			base.OnDisable();
		}

		// UI hits come first, the top one first; then world hits, the nearest first.
		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
		{
			raycastResults.Clear();
			foreach (var raycaster in BaseRaycaster.enabledRaycasters.ToArray())
			{
				if (raycaster.IsActive())
					raycaster.Raycast(eventData, raycastResults);
			}
			var sorted = raycastResults.OrderByDescending(r => r.depth).ThenBy(r => r.distance).ToList();
			raycastResults.Clear();
			raycastResults.AddRange(sorted);
		}

		protected virtual void Update()
		{
			if (current != this)
				return;
			if (Input.touchCount > 0)
			{
				for (int i = 0; i < Input.touchCount; i++)
				{
					Touch touch = Input.GetTouch(i);
					ProcessPointer(touch.fingerId, touch.position, touch.phase == TouchPhase.Began,
						touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled);
				}
			}
			else if (Input.GetMouseButton(0) || Input.GetMouseButtonUp(0))
			{
				ProcessPointer(-1, Input.mousePosition, Input.GetMouseButtonDown(0), Input.GetMouseButtonUp(0));
			}
		}

		private void ProcessPointer(int id, Vector2 position, bool pressed, bool released)
		{
			Pointer pointer;
			if (!_pointers.TryGetValue(id, out pointer))
			{
				if (!pressed)
					return;
				pointer = _pointers[id] = new Pointer { data = new PointerEventData(this) };
			}
			PointerEventData data = pointer.data;
			Vector2 delta = position - data.position;
			data.position = position;
			RaycastAll(data, _raycastResults);
			data.pointerCurrentRaycast = _raycastResults.FirstOrDefault(r => r.gameObject != null);
			GameObject over = data.pointerCurrentRaycast.gameObject;

			if (pressed)
			{
				data.dragging = false;
				data.pressEventCamera = data.pointerCurrentRaycast.module != null ? data.pointerCurrentRaycast.module.eventCamera : null;
				pointer.pressPosition = position;
				pointer.eligibleForClick = true;
				pointer.press = Execute<IPointerDownHandler>(Handler<IPointerDownHandler>(over), data, (h, d) => h.OnPointerDown(d))
					?? Handler<IPointerClickHandler>(over);
				pointer.drag = Handler<IDragHandler>(over);
				Execute<IInitializePotentialDragHandler>(pointer.drag, data, (h, d) => h.OnInitializePotentialDrag(d));
			}
			else if (!released && pointer.drag != null && delta.sqrMagnitude > 0f)
			{
				if (!data.dragging && (position - pointer.pressPosition).sqrMagnitude >= pixelDragThreshold * pixelDragThreshold)
				{
					Execute<IBeginDragHandler>(pointer.drag, data, (h, d) => h.OnBeginDrag(d));
					data.dragging = true;
				}
				if (data.dragging)
				{
					if (pointer.press != pointer.drag)
					{
						Execute<IPointerUpHandler>(pointer.press, data, (h, d) => h.OnPointerUp(d));
						pointer.eligibleForClick = false;
						pointer.press = null;
					}
					Execute<IDragHandler>(pointer.drag, data, (h, d) => h.OnDrag(d));
				}
			}

			if (released)
			{
				Execute<IPointerUpHandler>(pointer.press, data, (h, d) => h.OnPointerUp(d));
				if (pointer.eligibleForClick && pointer.press != null && pointer.press == Handler<IPointerClickHandler>(over))
					Execute<IPointerClickHandler>(pointer.press, data, (h, d) => h.OnPointerClick(d));
				if (pointer.drag != null && data.dragging)
					Execute<IEndDragHandler>(pointer.drag, data, (h, d) => h.OnEndDrag(d));
				_pointers.Remove(id);
			}
		}

		// The object itself or its nearest ancestor with an active handler of that kind.
		private static GameObject Handler<T>(GameObject target) where T : IEventSystemHandler
		{
			for (Transform t = target != null ? target.transform : null; t != null; t = t.parent)
			{
				if (Handlers<T>(t.gameObject).Any())
					return t.gameObject;
			}
			return null;
		}

		private static IEnumerable<T> Handlers<T>(GameObject target)
		{
			return target.GetComponents<Component>().Where(c => c is T && (!(c is Behaviour) || ((Behaviour)c).isActiveAndEnabled)).Cast<T>();
		}

		// Sends the event to every active handler on the object; an exception a handler throws is logged. Returns the
		// object if it had one.
		private static GameObject Execute<T>(GameObject target, PointerEventData data, Action<T, PointerEventData> send) where T : IEventSystemHandler
		{
			if (target == null)
				return null;
			var handlers = Handlers<T>(target).ToList();
			foreach (T handler in handlers)
			{
				try
				{
					send(handler, data);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
			return handlers.Count > 0 ? target : null;
		}
	}

	public abstract class BaseRaycaster : UIBehaviour
	{
		internal static readonly List<BaseRaycaster> enabledRaycasters = new List<BaseRaycaster>();

		public abstract Camera eventCamera { get; }

		public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);

		protected override void OnEnable()
		{
			base.OnEnable();
			enabledRaycasters.Add(this);
		}

		protected override void OnDisable()
		{
			enabledRaycasters.Remove(this);
			base.OnDisable();
		}
	}

	// Casts the pointer's ray from the camera on its object into the colliders of the world.
	[RequireComponent(typeof(Camera))]
	public class PhysicsRaycaster : BaseRaycaster
	{
		private Camera _camera;

		public override Camera eventCamera
		{
			get { return _camera != null ? _camera : (_camera = GetComponent<Camera>()); }
		}

		public LayerMask eventMask = -1;

		public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
		{
			if (eventCamera == null)
				return;
			var ray = eventCamera.ScreenPointToRay(eventData.position);
			var hits = Physics.RaycastAll(ray, eventCamera.farClipPlane - eventCamera.nearClipPlane, eventMask);
			foreach (var hit in hits.OrderBy(h => h.distance))
			{
				resultAppendList.Add(new RaycastResult {
					gameObject = hit.collider.gameObject,
					module = this,
					distance = hit.distance,
					screenPosition = eventData.position
				});
			}
		}
	}

	public class EventTrigger : MonoBehaviour, IPointerDownHandler, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		[Serializable] public class TriggerEvent : UnityEngine.Events.UnityEvent<BaseEventData> {}

		[Serializable] public class Entry
		{
			public EventTriggerType eventID = EventTriggerType.PointerClick;
			public TriggerEvent callback = new TriggerEvent();
		}

		[SerializeField] private List<Entry> _triggers;

		public List<Entry> triggers
		{
			get { return _triggers ?? (_triggers = new List<Entry>()); }
			set { _triggers = value; }
		}

		private void Execute(EventTriggerType id, BaseEventData eventData)
		{
			foreach (var entry in triggers.ToArray())
			{
				if (entry.eventID == id && entry.callback != null)
					entry.callback.Invoke(eventData);
			}
		}

		public virtual void OnPointerDown(PointerEventData eventData) { Execute(EventTriggerType.PointerDown, eventData); }
		public virtual void OnPointerClick(PointerEventData eventData) { Execute(EventTriggerType.PointerClick, eventData); }
		public virtual void OnBeginDrag(PointerEventData eventData) { Execute(EventTriggerType.BeginDrag, eventData); }
		public virtual void OnDrag(PointerEventData eventData) { Execute(EventTriggerType.Drag, eventData); }
		public virtual void OnEndDrag(PointerEventData eventData) { Execute(EventTriggerType.EndDrag, eventData); }
	}

	public enum EventTriggerType
	{
		PointerDown,
		PointerClick,
		Drag,
		BeginDrag,
		EndDrag
	}
}
