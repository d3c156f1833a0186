// Stands in for the Unity engine: the event system, which raycasts a pointer through every enabled
// raycaster. There is no input module: pointer events reach handlers only through direct calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.EventSystems
{
	public class EventSystem : UIBehaviour
	{
		public static EventSystem current { get; private set; }

		public int pixelDragThreshold = 5;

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
